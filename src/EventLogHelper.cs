/*
 * Builds an EventLog whose only configured property is the given source name, for EventLogLogger.
 */
using System.Diagnostics;

namespace Comet.ServiceUtils
{
    public static class EventLogHelper
    {
        public static EventLog CreateEventLogForSource(string source)
        {
            EventLog ret = new EventLog();
            ret.Source = source; 
            return ret;
        }
    }
}
