/*
 * Event data for a log message: its type, its text and an optional exception, set once in the
 * constructor and read-only afterwards, together with the matching handler delegate.
 */
using System;

namespace Comet.ServiceUtils.EventHandlers
{
    #region Event declarations
    public class LogMessageEventArgs : EventArgs
    {
        // See http://msdn.microsoft.com/library/vstudio/w369ty8x(v=vs.100).aspx for the design pattern used.
        #region Public accessors
        public LogTypeEnum LogType { get; private set; }
        public string Message { get; private set; }
        public Exception Exception { get; private set; }
        #endregion

        #region Constructor
        /// <summary>
        /// Stores the arguments as given with no null checks, so Message and Exception may be null.
        /// </summary>
        public LogMessageEventArgs(LogTypeEnum aLogType, string aMessage, Exception aException)
        {
            LogType = aLogType;
            Message = aMessage;
            Exception = aException;
        }
        #endregion
    }


    // Event member declaration must match below delegate
    public delegate void LogMessageEventHandler(object sender, LogMessageEventArgs e);
    #endregion
}
