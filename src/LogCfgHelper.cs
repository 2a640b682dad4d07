/*
 * Applies a LogCfg to a Log instance by replacing its type filter and rebuilding its sink list
 * from the configured entries. Event log entries become EventLogLogger instances. File entries
 * become FileLogger instances with their folder placeholders expanded and no size limit. When the
 * configuration is missing, the code falls back to one event log sink using the default source.
 */
using System;
using Comet.ServiceUtils.Constants; 


namespace Comet.ServiceUtils
{
    public static class LogCfgHelper
    {
        public static void ApplyConfToLog(LogCfg logCfg, Log log, string defaultEventLogSource)
        {
            // Handle the possibility that the configuration data could not be read
            if (logCfg == null)
            {
                // If it fails, use this default behavior.
                EventLogLogger l = new EventLogLogger(
                       EventLogHelper.CreateEventLogForSource(
                       defaultEventLogSource));

                // In this fallback the existing loggers and the type filter are kept, and only one
                // more event log sink is added.
                log.AddLogger(l);

                return;
            }

            // Set WhatTypesToAppend
            log.WhatTypesToAppend = logCfg.WhatTypesToAppend;


            // Clear loggers
            log.ClearLoggers();


            // Create and add loggers
            foreach (LoggerCfg loggerCfg in logCfg.Loggers)
            {


                // Entries of any other LoggerCfg type are skipped without an error.
                if (loggerCfg is EventLogLoggerCfg eventLogLoggerCfg)
                {
                    if ((eventLogLoggerCfg.UseDefaultSource == false) && (eventLogLoggerCfg.Source == StrConst.FixEmpty))
                    {
                        // Throwing here stops the loop, so sinks from earlier entries stay added
                        // and later entries are not processed.
                        throw new System.InvalidOperationException(StrConst.FixExceptionReadingLogConfig);
                    }

                    if (eventLogLoggerCfg.UseDefaultSource)
                    { // then
                        log.AddLogger(
                             new EventLogLogger(
                             EventLogHelper.CreateEventLogForSource(defaultEventLogSource)));

                    }

                    else
                    {
                        log.AddLogger(
                                new EventLogLogger(
                                EventLogHelper.CreateEventLogForSource(eventLogLoggerCfg.Source)));
                    }
                }


                else if (loggerCfg is FileLoggerCfg fileLoggerCfg)
                {


                    // Expand file name
                    string fileName = fileLoggerCfg.Filename;
                    // Each placeholder is replaced wherever it occurs; for example,
                    // %CommonApplicationData% becomes the machine-wide application data folder
                    // path.
                    fileName = fileName.Replace(StrConst.FixCommonApplicationData,
                        Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
                    fileName = fileName.Replace(StrConst.FixCommonDesktopDirectory,
                        Environment.GetFolderPath(Environment.SpecialFolder.CommonDesktopDirectory));
                    fileName = fileName.Replace(StrConst.FixCommonDocuments,
                        Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments));
                    fileName = fileName.Replace(StrConst.FixDesktopDirectory,
                        Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
                    fileName = fileName.Replace(StrConst.FixMyDocuments,
                        Environment.GetFolderPath(Environment.SpecialFolder.Personal));
                    

                    // Add file logger
                    log.AddLogger(new FileLogger(fileName));


                    // Erase existing if so configured 
                    if (fileLoggerCfg.EraseExistingOnServiceStart)
                    {
                        // The order does not matter to the logger, because FileLogger keeps only
                        // the name and opens or creates the file on each append.
                        if (System.IO.File.Exists(fileName))
                        {
                            System.IO.File.Delete(fileName);
                        }
                    }

                }
            }
        }
    }
}
