/*
 * Tests the two concrete loggers. FileLogger should create its file, skip blank messages, pad the
 * type column and move a full file aside to a Temp.txt sibling. EventLogLogger should map each log
 * type to an event entry type and event id, writing the message as the type name, a newline and
 * the text.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace Comet.ServiceUtils.Tests
{
    public class LoggerTests
    {
        [Fact]
        public void FileLoggerAppendsLinesToAFileItCreates()
        {
            string file = Path.Combine(TestEnv.NewFolder(), "svc.log");
            var logger = new FileLogger(file);

            logger.Append(LogTypeEnum.Info, "one");
            // A whitespace-only message writes nothing, which leaves two lines.
            logger.Append(LogTypeEnum.Error, " ");
            logger.Append(LogTypeEnum.Error, "two");

            string[] lines = File.ReadAllLines(file);
            Assert.Equal(2, lines.Length);
            // The type is padded to 13 characters before the message.
            Assert.EndsWith("Info         one", lines[0]);
            Assert.EndsWith("Error        two", lines[1]);
        }

        [Fact]
        public void FileLoggerMovesAFileAtTheLimitAside()
        {
            string file = Path.Combine(TestEnv.NewFolder(), "svc.log");
            // The rollover target, svc.Temp.txt, sits in the same folder.
            string temp = Path.ChangeExtension(file, "Temp.txt");
            File.WriteAllText(temp, "older");
            File.WriteAllBytes(file, new byte[1000000]);

            // With a limit of 1, the 1,000,000-byte file counts as full. It replaces the older
            // Temp.txt, and "fresh" starts a new file.
            new FileLogger(file, 1).Append(LogTypeEnum.Info, "fresh");
            Assert.Equal(1000000, new FileInfo(temp).Length);
            Assert.EndsWith("fresh", File.ReadAllLines(file).Single());

            // A limit of 0 counts as 1, so a file just under 1,000,000 bytes stays.
            File.WriteAllBytes(file, new byte[999999]);
            new FileLogger(file, 0).Append(LogTypeEnum.Info, "kept");
            Assert.True(new FileInfo(file).Length > 999999);
            Assert.Equal(1000000, new FileInfo(temp).Length);
        }

        /// <summary>
        /// Each row gives a log type with its expected entry type and event id.
        /// </summary>
        [Theory]
        [InlineData(LogTypeEnum.Info, EventLogEntryType.Information, 1)]
        [InlineData(LogTypeEnum.WarningVerbose, EventLogEntryType.Warning, 200)]
        [InlineData(LogTypeEnum.Error, EventLogEntryType.Error, 3)]
        public void EventLogLoggerWritesAnEntryMappedFromTheType(LogTypeEnum type, EventLogEntryType entryType, int eventId)
        {
            string source = TestEnv.NewSource();
            new EventLogLogger(EventLogHelper.CreateEventLogForSource(source)).Append(type, "hello");

            EventLogEntry entry = TestEnv.Entries(source).Single();
            Assert.Equal(entryType, entry.EntryType);
            Assert.Equal(eventId, entry.InstanceId);
            Assert.Equal(type + ":" + Environment.NewLine + "hello", entry.Message);
        }

        [Fact]
        public void EventLogLoggerRefusesANullLogAndAnUnknownType()
        {
            Assert.Throws<ArgumentNullException>(() => new EventLogLogger(null));
            var logger = new EventLogLogger(EventLogHelper.CreateEventLogForSource(TestEnv.NewSource()));
            // 99 is not a defined LogTypeEnum member, so there is no mapping and Append throws.
            Assert.Throws<InvalidOperationException>(() => logger.Append((LogTypeEnum)99, "x"));
        }
    }
}
