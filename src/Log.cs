using System.Text;
using System;
using System.Collections.Generic;
using System.Linq;

using Comet.StringUtils;
using Comet.ServiceUtils.Resources; 
using Comet.ServiceUtils.Constants;

namespace Comet.ServiceUtils
{
    /// <summary>
    /// Base of the logging singletons. It holds a set of loggers and the set of types they accept;
    /// all access to the loggers goes through loggersLock.
    /// </summary>
    public abstract class Log
    {
        #region Log Type combo sets
        // Combo for logging nothing. 
        public readonly static HashSet<LogTypeEnum> LOG_NOTHING = new HashSet<LogTypeEnum>();  // append nothing

        // Combo for logging standard messages (no verbose)
        public readonly static HashSet<LogTypeEnum> LOG_STANDARD = new HashSet<LogTypeEnum>()
        {
            LogTypeEnum.Info,
            LogTypeEnum.Warning,
            LogTypeEnum.Error
        };

        // Combo for logging everything 
        public readonly static HashSet<LogTypeEnum> LOG_EVERYTHING = new HashSet<LogTypeEnum>()
        {
            LogTypeEnum.Info,
            LogTypeEnum.Warning,
            LogTypeEnum.Error,
            LogTypeEnum.Verbose,
            LogTypeEnum.SuperVerbose,
            LogTypeEnum.DataVerbose,
            LogTypeEnum.WarningVerbose,
            LogTypeEnum.ErrorVerbose,
            LogTypeEnum.Debug0,
            LogTypeEnum.Debug1,
            LogTypeEnum.Debug2,
            LogTypeEnum.Debug3,
            LogTypeEnum.Debug4,
            LogTypeEnum.Debug5,
            LogTypeEnum.Debug6,
            LogTypeEnum.Debug7,
            LogTypeEnum.Debug8,
            LogTypeEnum.Debug9,
            LogTypeEnum.CommSvcStartOpVerbose
        };
        #endregion



        #region Protected methods

        public bool CanAppend(LogTypeEnum type)
        {
            lock(loggersLock)
            {
                // False when there are no loggers, so callers can skip building messages that
                // would be thrown away.
                return loggers.Any() && whatTypesToAppend.Contains(type);
            }
        }


        // Support converting of text log type to LogTypeEnum
        public static LogTypeEnum GetLogType(string text)
        {
            foreach (LogTypeEnum lte in Log.LOG_EVERYTHING)
            {
                if (lte.ToString() == text)
                {
                    return lte;
                }
            }

            // No match
            throw new Exception("Unknown type");
        }


        /// <summary>
        /// The lock is held across every logger's Append, so a slow file or event log write blocks
        /// other threads that are logging.
        /// </summary>
        protected void InternalAppend(LogTypeEnum type, string msg)
        {
            lock (loggersLock)
            {
                // CanAppend takes the same lock again; C# locks are reentrant, so this does not
                // deadlock.
                if (CanAppend(type))
                {
                    foreach (ILogger l in loggers)
                    {
                        // A failing logger is skipped silently so the others still receive the
                        // message; its error is not reported anywhere.
                        try
                        {
                            // NUL characters are replaced by a visible mark, so a NUL in the text
                            // does not show as a truncated or unreadable entry. A null msg throws
                            // here and is not caught.
                            l.Append(type, new string(
                                msg.Select(c =>  c == '\0' ? '▯' : c).ToArray()));  // ▯ = U+25AF
                        }
                        catch 
                        { 
                        }

                    }
                }
            }
        }




        // Defines the decoder method to be used for the InternalAppendData(...) method
        public delegate byte[] DataDecoder(byte[] data);


        // Appends data sequence and an optional message
        protected void InternalAppendData(string msg, byte[] data, DataDecoder decoder = null)
        {
            // Don't format data unless we need to 
            if (!CanAppend(LogTypeEnum.DataVerbose))
            {
                // Checked before the decoder runs and the data is formatted, so disabled data
                // logging costs almost nothing.
                return;
            }


            // If a decoder has been assigned, attempt to decode; if succesfull finally modify the data buffer to contain 
            // the decoded data instead 
            var msgSB = new StringBuilder(msg);
            if (decoder != null)
            {
                try
                { 
                    // On failure the raw bytes are kept and a note about the failure is added to
                    // the message.
                    data = decoder(data);
                } 
                catch (Exception ex)
                {
                    msgSB.AppendLine();
                    msgSB.AppendLine(string.Format(StrConst.FmtDecodingFailed, ex.Message));
                }
            }


            // Format and append message and data sequence in one log entry
            if (msgSB.Length > 0)
            {
                msgSB.AppendLine();
            }
            // DataToNiceString must handle a null data array, because the decoder may return null.
            msgSB.Append(data.DataToNiceString());


            // Append to log (filter existing enums)
            InternalAppend(LogTypeEnum.DataVerbose, msgSB.ToString());
        }

        #endregion



        #region Public stuff
        /*
         * There is no easy way to add a static event, so if you wish to google on how to do this
         * I don't think it is possible to add such an externa event so that it is encapsulated inside
         * this class. Instead we use  static Append directly, like so:
         *     LogSingleton.Append(type,msg);
         */


        protected Log()  // Prevents instantiation
        {
        }

        public void AddLogger(ILogger logger)
        {
            lock (loggersLock)
            {
                loggers.Add(logger);
            }
        }


        public void RemoveLogger(ILogger logger)
        {
            lock (loggersLock)
            {
                loggers.Remove(logger);
            }
        }


        public void ClearLoggers()
        {
            lock (loggersLock)
            {
                loggers.Clear();
            }
        }



        /// <summary>
        /// The set is shared by reference, not copied. The default LOG_STANDARD is a static set, so
        /// changing it through this property affects every Log instance. Assigning null makes
        /// CanAppend throw.
        /// </summary>
        public HashSet<LogTypeEnum> WhatTypesToAppend
        {
            get { return whatTypesToAppend; }
            set { whatTypesToAppend = value; }
        }
        #endregion



        #region Public tools
        // to be used by loggers
        public static StringBuilder FormatWithDatetime(LogTypeEnum type, string msg)
        {
            // We need to create a string builder that contains the current date and time first, and then the message text. 
            // Date time should be with ms resolution. We also need to pad the LogTypeEnum string, and we need to append a new 
            // line character at the end.

            // Construct output string builder
            StringBuilder sb = new StringBuilder();


            // Convert message to lines - remove empty
            string[] lines = msg.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            // RemoveEmptyEntries drops only zero-length lines; lines made of spaces remain and are
            // skipped below.
            if (lines.Length == 0)
            {
                return null;
            }


            // Remove initial empty lines
            int index = 0;
            while ((index < lines.Length) && (lines[index].Trim() == string.Empty))
            {
                ++index;
            }

            // Assert that we have at least one line left
            if (index >= lines.Length)
            {
                return null;
            }


            // Get first line and format it so it get a datetime string as a prefix
            string dateTimeString = DateTime.Now.ToString(StrConst.FixDateFormat).PadRight(23);
            string logTypeString = type.ToString().PadRight(13);
            sb.AppendLine(string.Format(StrConst.FmtBuildDate1, dateTimeString, logTypeString, lines[index]));


            // Do the same for any further lines, but with a prefix tailored for this 
            ++index;
            while (index < lines.Length)
            {
                if (lines[index].Trim() != string.Empty)
                {
                    sb.AppendLine(string.Format(StrConst.FmtBuildDate2, StrConst.FixEmpty.PadRight(36), lines[index]));
                }


                ++index;
            }


            // Done: Return result string builder
            return sb;
        }
        #endregion

        #region IToDebugString
        /// <summary>
        /// Lists the enabled types and each logger's debug text. The types are read without the
        /// lock.
        /// </summary>
        public string ToDebugString()
        {
            // Setup
            StringBuilder sb = new StringBuilder();


            // Log type
            sb.AppendLine(string.Format(StrLocal.FmtServUtilsDebugTitle, this.GetType().Name));
            sb.Append(StrLocal.FixServUtilsDebugWhat);
            bool first = true;
            foreach (var e in WhatTypesToAppend)
            {
                if (first)
                {
                    sb.Append(e);
                    first = false;
                }
                else
                {
                    sb.Append(StrConst.FixCommaSpace).Append(e);
                }
            }
            sb.AppendLine();


            // Loggers
            sb.AppendLine(StrLocal.FixServUtilsDebugLoggers);
            lock (loggersLock)
            {
                foreach (ILogger logger in loggers)
                {
                    sb.AppendLine(logger.ToDebugString());
                }
            }


            // Finally done
            return sb.ToString();
        }
        #endregion

        #region Private vars
        /// <summary>
        /// A HashSet, so adding the same logger instance twice has no effect, and the order of
        /// loggers is not guaranteed.
        /// </summary>
        HashSet<ILogger> loggers = new HashSet<ILogger>();
        object loggersLock = new object();
        HashSet<LogTypeEnum> whatTypesToAppend = LOG_STANDARD;
        #endregion
    }

}
