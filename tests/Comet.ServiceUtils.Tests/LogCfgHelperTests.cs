/*
 * Builds LogCfg objects from XML with XmlSerializer and checks how ApplyConfToLog turns them into
 * loggers. The tests cover replacing existing loggers, expanding a folder token, falling back to
 * the default event source, refusing an empty source, and a null config.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Xunit;

namespace Comet.ServiceUtils.Tests
{
    public class LogCfgHelperTests
    {
        static readonly string NL = Environment.NewLine;

        static LogCfg Read(string fileName, bool erase, bool useDefaultSource, string source)
        {
            // xsi:type picks the FileLoggerCfg or EventLogLoggerCfg subclass for each LoggerCfg
            // element. Only Error and Verbose are enabled. The arguments go into the XML
            // unescaped.
            string xml = $@"<LogCfg xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"">
  <WhatTypesToAppend><LogTypeEnum>Error</LogTypeEnum><LogTypeEnum>Verbose</LogTypeEnum></WhatTypesToAppend>
  <Loggers>
    <LoggerCfg xsi:type=""FileLoggerCfg""><Filename>{fileName}</Filename><EraseExistingOnServiceStart>{(erase ? "true" : "false")}</EraseExistingOnServiceStart></LoggerCfg>
    <LoggerCfg xsi:type=""EventLogLoggerCfg""><UseDefaultSource>{(useDefaultSource ? "true" : "false")}</UseDefaultSource><Source>{source}</Source></LoggerCfg>
  </Loggers>
</LogCfg>";
            return (LogCfg)new XmlSerializer(typeof(LogCfg)).Deserialize(new StringReader(xml));
        }

        [Fact]
        public void ApplyConfToLogReplacesTheLoggersWithTheConfiguredOnes()
        {
            string file = Path.Combine(TestEnv.NewFolder(), "svc.log");
            // Pre-seeded with a line, so Single() below shows erase=true removed it.
            File.WriteAllText(file, "old run" + NL);
            string source = TestEnv.NewSource();
            var old = new RecordingLogger();
            var log = new TestLog();
            log.AddLogger(old);

            LogCfgHelper.ApplyConfToLog(Read(file, true, false, source), log, "unused");
            log.Append(LogTypeEnum.Verbose, "boom");
            // Info is not among the configured types, so no logger should receive it.
            log.Append(LogTypeEnum.Info, "not enabled");

            // Empty, because the configured loggers replace the one added before.
            Assert.Empty(old.Lines);
            Assert.EndsWith("Verbose      boom", File.ReadAllLines(file).Single());
            Assert.Equal("Verbose:" + NL + "boom", TestEnv.Entries(source).Single().Message);
        }

        [Fact]
        public void ApplyConfToLogExpandsFolderNamesAndTakesTheDefaultSource()
        {
            var log = new TestLog();
            // %MyDocuments% is expected to become the Personal folder. UseDefaultSource=true takes
            // the third argument in place of the empty Source.
            LogCfgHelper.ApplyConfToLog(Read("%MyDocuments%/svc.log", false, true, ""), log, "DefaultSource");

            string personal = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // Skip(3) drops the three header lines that ToDebugString writes before the logger
            // lines.
            Assert.Equal(new[] { "Debug file logger: " + personal + "/svc.log", "Event log: , Event source: DefaultSource" },
                log.ToDebugString().Split(new[] { NL }, StringSplitOptions.RemoveEmptyEntries).Skip(3));
        }

        [Fact]
        public void ApplyConfToLogRefusesAnEmptySourceWithoutTheDefault()
        {
            // An empty Source with UseDefaultSource=false is expected to throw.
            Assert.Throws<InvalidOperationException>(() =>
                LogCfgHelper.ApplyConfToLog(Read("svc.log", false, false, ""), new TestLog(), "DefaultSource"));
        }

        [Fact]
        public void ApplyConfToLogWithoutConfigAddsTheDefaultEventLog()
        {
            string source = TestEnv.NewSource();
            var kept = new RecordingLogger();
            var log = new TestLog();
            log.AddLogger(kept);

            // Null config keeps the existing logger and adds an event-log logger with the given
            // source. Info then reaches both.
            LogCfgHelper.ApplyConfToLog(null, log, source);
            log.Append(LogTypeEnum.Info, "started");

            Assert.Equal(new[] { "Info:started" }, kept.Lines);
            Assert.Equal("Info:" + NL + "started", TestEnv.Entries(source).Single().Message);
        }
    }
}
