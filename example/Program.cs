/*
 * Runs a service-style start-up from the command line. The arguments first go to the
 * install/uninstall and event-log create/delete handlers, and any action ends the run. Without
 * one, it reads LogCfg.xml from the application folder into a LogCfg and hands it, or null if
 * reading failed, to ApplyConfToLog. It then appends each standard-input line until end of input
 * and prints the log's debug description.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

namespace Comet.ServiceUtils.Example
{
    /// <summary>
    /// Starts as a service built on this library does: the command-line switches first, otherwise
    /// the log configuration, then each line of standard input ("&lt;LogTypeEnum name&gt; &lt;text&gt;")
    /// appended to the log.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Used both by the create/delete switches and as the default source for ApplyConfToLog, so
        /// the source the switch creates is the one logged to.
        /// </summary>
        const string EventSource = "CometServiceUtilsExample";

        static void Main(string[] args)
        {
            // Each of the four callbacks sets this, so it records whether any switch was handled.
            bool ran = false;
            ServiceHelper.InstallUninstallService(Assembly.GetExecutingAssembly().Location, args,
                () => { ran = true; Console.WriteLine("Installed."); },
                () => { ran = true; Console.WriteLine("Uninstalled."); });
            ServiceHelper.CreateDeleteEventLog(args,
                () => { EventLog.CreateEventSource(EventSource, "Application"); ran = true; Console.WriteLine("Event source created: " + EventSource); },
                () => { EventLog.DeleteEventSource(EventSource); ran = true; Console.WriteLine("Event source deleted: " + EventSource); });
            if (ran)
            {
                return;
            }

            // Stays null when the file is missing or fails to deserialize.
            LogCfg logCfg = null;
            try
            {
                // Resolved against the application base directory, so the file is found whatever
                // the working directory is.
                using (StreamReader reader = File.OpenText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LogCfg.xml")))
                {
                    logCfg = (LogCfg)new XmlSerializer(typeof(LogCfg)).Deserialize(reader);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Log configuration not read, logging to the event log only: " + ex.Message);
            }
            // With null, the tests expect existing loggers to stay and an event-log logger for
            // EventSource to be added.
            LogCfgHelper.ApplyConfToLog(logCfg, LogSingletonExample.Instance, EventSource);

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                // Splits at the first space only, so "Error disk full" gives "Error" and "disk
                // full". A line with no space gives one part and empty text.
                string[] parts = line.Split(new[] { ' ' }, 2);
                LogTypeEnum type;
                try
                {
                    // Throws on any name that is not an exact member name. The tests show "info"
                    // failing.
                    type = Log.GetLogType(parts[0]);
                }
                catch (Exception)
                {
                    Console.WriteLine("Unknown log type, line skipped: " + line);
                    continue;
                }
                LogSingletonExample.Append(type, parts.Length > 1 ? parts[1] : "");
            }

            Console.WriteLine(LogSingletonExample.Instance.ToDebugString());
        }
    }
}
