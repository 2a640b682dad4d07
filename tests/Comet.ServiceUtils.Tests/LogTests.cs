/*
 * Tests the Log base class through TestLog and the shared LogSingletonExample. The tests check
 * that appends reach every logger, that only enabled types are appended, and that a throwing
 * logger is isolated. They also check parsing of type names, AppendData's hex dump with optional
 * decoding, the timestamped multi-line layout of FormatWithDatetime, and the ToDebugString text.
 */
using System;
using System.Collections.Generic;
using Comet.ServiceUtils.Constants;
using Xunit;

namespace Comet.ServiceUtils.Tests
{
    public class LogTests
    {
        static readonly string NL = Environment.NewLine;

        /// <summary>
        /// Throws on every append. Added first in the singleton test, it shows that later loggers
        /// still receive the entry.
        /// </summary>
        class ThrowingLogger : ILogger
        {
            public void Append(LogTypeEnum type, string msg) { throw new InvalidOperationException(); }
            public string ToDebugString() { return "throwing"; }
        }

        static TestLog NewLog(RecordingLogger logger, params LogTypeEnum[] types)
        {
            var log = new TestLog { WhatTypesToAppend = new HashSet<LogTypeEnum>(types) };
            log.AddLogger(logger);
            return log;
        }

        [Fact]
        public void SingletonAppendReachesEveryLoggerOfEnabledTypes()
        {
            var log = LogSingletonExample.Instance;
            var first = new RecordingLogger();
            var second = new RecordingLogger();
            // The singleton is shared, so it is cleared first. CanAppend(Info) is expected to be
            // false right after clearing.
            log.ClearLoggers();
            Assert.False(log.CanAppend(LogTypeEnum.Info));
            log.WhatTypesToAppend = new HashSet<LogTypeEnum> { LogTypeEnum.Warning };
            log.AddLogger(new ThrowingLogger());
            log.AddLogger(first);
            log.AddLogger(second);

            // The embedded "\0" is expected to reach loggers as "▯".
            LogSingletonExample.Append(LogTypeEnum.Warning, "a\0b");
            LogSingletonExample.Append(LogTypeEnum.Info, "not enabled");
            log.RemoveLogger(second);
            LogSingletonExample.Append(LogTypeEnum.Warning, "c");
            log.ClearLoggers();
            // With no loggers the append must simply do nothing.
            LogSingletonExample.Append(LogTypeEnum.Warning, "no loggers");

            Assert.Equal(new[] { "Warning:a▯b", "Warning:c" }, first.Lines);
            Assert.Equal(new[] { "Warning:a▯b" }, second.Lines);
        }

        [Fact]
        public void GetLogTypeReadsANameAndRefusesAnUnknownOne()
        {
            Assert.Equal(LogTypeEnum.CommSvcStartOpVerbose, Log.GetLogType("CommSvcStartOpVerbose"));
            // Lowercase "info" fails, so matching is case-sensitive. Assert.Throws checks for
            // exactly Exception, not a subclass.
            Assert.Throws<Exception>(() => Log.GetLogType("info"));
        }

        [Fact]
        public void AppendDataDumpsMessageAndHexInOneEntry()
        {
            var recorder = new RecordingLogger();
            var log = NewLog(recorder, LogTypeEnum.DataVerbose);

            // Bytes print as lowercase hex pairs separated by spaces: 0x01, 0xab, 0xff give "01 ab
            // ff".
            log.AppendData("raw", new byte[] { 0x01, 0xab, 0xff });
            log.AppendData("decoded", new byte[] { 1 }, d => new byte[] { 0x10, 0x20 });
            // The decoder's exception is caught. The entry holds the failure text, a blank line
            // and then the raw bytes.
            log.AppendData("failed", new byte[] { 2 }, d => throw new FormatException("oops"));
            // An empty message with a decoder returning null leaves only "DataVerbose:", with no
            // newline or hex.
            log.AppendData("", new byte[] { 3 }, d => null);

            Assert.Equal(new[]
            {
                "DataVerbose:raw" + NL + "01 ab ff",
                "DataVerbose:decoded" + NL + "10 20",
                "DataVerbose:failed" + NL + string.Format(StrConst.FmtDecodingFailed, "oops") + NL + NL + "02",
                "DataVerbose:",
            }, recorder.Lines);
        }

        [Fact]
        public void AppendDataWithDataVerboseOffSkipsTheDecoder()
        {
            var recorder = new RecordingLogger();
            bool decoded = false;
            // With DataVerbose disabled the decoder is never called.
            NewLog(recorder, LogTypeEnum.Info).AppendData("m", new byte[] { 1 }, d => { decoded = true; return d; });
            Assert.False(decoded);
            Assert.Empty(recorder.Lines);
        }

        [Fact]
        public void FormatWithDatetimePadsTheFirstLineAndIndentsTheRest()
        {
            // The input has a blank line, "first", an empty line, a space-only line and "second".
            // Every whitespace-only line is expected to be dropped.
            string text = Log.FormatWithDatetime(LogTypeEnum.Info, "  " + NL + "first" + NL + NL + " " + NL + "second").ToString();

            string[] lines = text.Split(new[] { NL }, StringSplitOptions.None);
            Assert.Equal(3, lines.Length);
            // The 21-character timestamp, two spaces and the type padded to 13 characters ("Info"
            // plus 9 spaces) add up to 36. That is why the continuation lines are indented by 36
            // spaces.
            Assert.Matches(@"^\d\d-\d\d-\d\d \d\d:\d\d:\d\d:\d{3}  Info {9}first$", lines[0]);
            Assert.Equal(new string(' ', 36) + "second", lines[1]);
            // The formatted text ends with a newline, so splitting leaves an empty last element.
            Assert.Equal("", lines[2]);
            // Input that is only whitespace gives null rather than an empty entry.
            Assert.Null(Log.FormatWithDatetime(LogTypeEnum.Info, NL + NL));
            Assert.Null(Log.FormatWithDatetime(LogTypeEnum.Info, " " + NL + "\t"));
        }

        [Fact]
        public void ToDebugStringListsTypesAndEachLogger()
        {
            string source = TestEnv.NewSource();
            var log = new TestLog { WhatTypesToAppend = new HashSet<LogTypeEnum> { LogTypeEnum.Info, LogTypeEnum.Error } };
            log.AddLogger(new FileLogger("svc.log"));
            log.AddLogger(new EventLogLogger(EventLogHelper.CreateEventLogForSource(source)));

            Assert.Equal("Debug:(TestLog)" + NL + "Will log: Info, Error" + NL + "Loggers:" + NL
                + "Debug file logger: svc.log" + NL + "Event log: , Event source: " + source + NL,
                log.ToDebugString());
        }
    }
}
