using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Comet.ServiceUtils.Tests
{
    // A Log as a service's own singleton makes it, with the protected calls opened up.
    class TestLog : Log
    {
        public void Append(LogTypeEnum type, string msg) { InternalAppend(type, msg); }
        public void AppendData(string msg, byte[] data, DataDecoder decoder = null) { InternalAppendData(msg, data, decoder); }
    }

    class RecordingLogger : ILogger
    {
        public List<string> Lines = new List<string>();
        public void Append(LogTypeEnum type, string msg) { Lines.Add(type + ":" + msg); }
        public string ToDebugString() { return "recording"; }
    }

    static class TestEnv
    {
        public static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "comet-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static string NewSource()
        {
            return "CometTest" + Guid.NewGuid().ToString("N");
        }

        // Entries of one source, read back from the event log (Mono's local one, see README).
        public static List<EventLogEntry> Entries(string source)
        {
            return new EventLog(EventLog.LogNameFromSourceName(source, ".")).Entries
                .Cast<EventLogEntry>().Where(e => e.Source == source).ToList();
        }
    }
}
