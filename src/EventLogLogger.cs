/*
 * Writes log messages to the Windows Event Log. Each LogTypeEnum value is translated twice: a
 * switch picks the Windows entry type (Information, Warning or Error), and a static table picks a
 * numeric event id, so a type must appear in both before it can be written. The caller supplies
 * the wrapped EventLog, typically built by EventLogHelper, and the logger uses it for every
 * append, putting a type-name header on each message.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Comet.ServiceUtils.Resources;
using Comet.ServiceUtils.Constants;

namespace Comet.ServiceUtils
{
    public class EventLogLogger : ILogger
    {

        /// <summary>
        /// Event ids are grouped by family: 1 to 3 for the standard types, the 100s for verbose,
        /// 200 and 300 for verbose warnings and errors, 400 to 409 for Debug0 to Debug9, and 500
        /// for the service start type.
        /// </summary>
        public const int EVENTID_INFO                    = 1;  // Reserve commonly used low id numbers for these
        public const int EVENTID_WARNING                 = 2; 
        public const int EVENTID_ERROR                   = 3;

        public const int EVENTID_VERBOSE                 = 100;
        public const int EVENTID_SUPER_VERBOSE           = 101;
        public const int EVENTID_DATA_VERBOSE            = 102;
        public const int EVENTID_WARNING_VERBOSE         = 200;
        public const int EVENTID_ERROR_VERBOSE           = 300;
        public const int EVENTID_DEBUG_0                 = 400;
        public const int EVENTID_DEBUG_1                 = 401;
        public const int EVENTID_DEBUG_2                 = 402;
        public const int EVENTID_DEBUG_3                 = 403;
        public const int EVENTID_DEBUG_4                 = 404;
        public const int EVENTID_DEBUG_5                 = 405;
        public const int EVENTID_DEBUG_6                 = 406;
        public const int EVENTID_DEBUG_7                 = 407;
        public const int EVENTID_DEBUG_8                 = 408;
        public const int EVENTID_DEBUG_9                 = 409;
        public const int EVENTID_COMMSVCSTARTOPVERBOSE   = 500; 


        #region Public stuff
        // This creates a mapping between a LogTypeEnum and our EVENTID_x values
        public static readonly Dictionary<LogTypeEnum, int> LOGTYPEENUM_EVENTID_REFS = new Dictionary<LogTypeEnum, int>()
        {
             { LogTypeEnum.Info, EventLogLogger.EVENTID_INFO }
            ,{ LogTypeEnum.Warning, EventLogLogger.EVENTID_WARNING }
            ,{ LogTypeEnum.Error, EventLogLogger.EVENTID_ERROR }
            ,{ LogTypeEnum.Verbose, EventLogLogger.EVENTID_VERBOSE }
            ,{ LogTypeEnum.SuperVerbose, EventLogLogger.EVENTID_SUPER_VERBOSE }
            ,{ LogTypeEnum.DataVerbose, EventLogLogger.EVENTID_DATA_VERBOSE }
            ,{ LogTypeEnum.WarningVerbose, EventLogLogger.EVENTID_WARNING_VERBOSE }
            ,{ LogTypeEnum.ErrorVerbose, EventLogLogger.EVENTID_ERROR_VERBOSE }
            ,{ LogTypeEnum.Debug0, EventLogLogger.EVENTID_DEBUG_0 }
            ,{ LogTypeEnum.Debug1, EventLogLogger.EVENTID_DEBUG_1 }
            ,{ LogTypeEnum.Debug2, EventLogLogger.EVENTID_DEBUG_2 }
            ,{ LogTypeEnum.Debug3, EventLogLogger.EVENTID_DEBUG_3 }
            ,{ LogTypeEnum.Debug4, EventLogLogger.EVENTID_DEBUG_4 }
            ,{ LogTypeEnum.Debug5, EventLogLogger.EVENTID_DEBUG_5 }
            ,{ LogTypeEnum.Debug6, EventLogLogger.EVENTID_DEBUG_6 }
            ,{ LogTypeEnum.Debug7, EventLogLogger.EVENTID_DEBUG_7 }
            ,{ LogTypeEnum.Debug8, EventLogLogger.EVENTID_DEBUG_8 }
            ,{ LogTypeEnum.Debug9, EventLogLogger.EVENTID_DEBUG_9 }
            ,{ LogTypeEnum.CommSvcStartOpVerbose, EventLogLogger.EVENTID_COMMSVCSTARTOPVERBOSE }

        };

        /// <summary>
        /// Rejects a null EventLog at construction, so Append and ToDebugString can use the field
        /// without checking it.
        /// </summary>
        public EventLogLogger(EventLog eventLog)
        {
            if (eventLog == null)
            {
                throw new ArgumentNullException(StrConst.FixExceptionEventLogIsNull);
            }


            this.eventLog = eventLog;
        }
        #endregion

        #region Append
        public void Append(LogTypeEnum type, string msg)
        {

            // first map our LogTypeEnum values to the EventLogEntryType enum used by Windows Event Log
            EventLogEntryType entryType;
            // Every type outside the warning and error families, including all debug levels,
            // becomes an Information entry.
            switch (type)
            {
                case LogTypeEnum.Info:
                case LogTypeEnum.Verbose:
                case LogTypeEnum.SuperVerbose:
                case LogTypeEnum.DataVerbose:
                case LogTypeEnum.Debug0:
                case LogTypeEnum.Debug1:
                case LogTypeEnum.Debug2:
                case LogTypeEnum.Debug3:
                case LogTypeEnum.Debug4:
                case LogTypeEnum.Debug5:
                case LogTypeEnum.Debug6:
                case LogTypeEnum.Debug7:
                case LogTypeEnum.Debug8:
                case LogTypeEnum.Debug9:
                case LogTypeEnum.CommSvcStartOpVerbose:
                    entryType = EventLogEntryType.Information;
                    break;

                case LogTypeEnum.Warning:
                case LogTypeEnum.WarningVerbose:
                    entryType = EventLogEntryType.Warning;
                    break;

                case LogTypeEnum.Error:
                case LogTypeEnum.ErrorVerbose:
                    entryType = EventLogEntryType.Error;
                    break;

                default:
                     // Reached only for values that are not named enum members, such as a cast
                     // integer.
                     throw new System.InvalidOperationException(StrConst.FixExceptionUnknownLogType);
                    
            }


            // Append message to Event Log, prefixed with the LogTypeEnum name
            if (!LOGTYPEENUM_EVENTID_REFS.ContainsKey(type))
            {
                // Guards the table lookup below, so a type that is in the switch but missing from
                // the table fails here rather than with a KeyNotFoundException.
                throw new System.InvalidOperationException(StrConst.FixExceptionUnknownLogType);

            }

            // For example, Append(Warning, "Disk low") writes "Warning:", a newline and then "Disk
            // low" as a Warning entry with event id 2.
            eventLog.WriteEntry(type.ToString() + StrConst.FixColon + Environment.NewLine + msg, entryType, LOGTYPEENUM_EVENTID_REFS[type]);
        }
        #endregion


        #region IToDebugString

        public string ToDebugString()
        {
            // Reports the log name and the source of the wrapped EventLog through the localized
            // format.
            return string.Format(StrLocal.FmtServUtilsDebugToString, eventLog.Log, eventLog.Source);
        }
        #endregion

        #region Private vars
        /// <summary>
        /// Set once in the constructor and never replaced.
        /// </summary>
        EventLog eventLog;
        #endregion
    }
}
