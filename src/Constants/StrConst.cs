/*
 * Central string constants for the logging and service helpers: separators, folder placeholders,
 * formats, exception texts and the command-line switches for install, uninstall and event log
 * actions. Other classes compare against or format with these values, so editing one changes
 * parsing or output elsewhere.
 */
using System.Text;

namespace Comet.ServiceUtils.Constants
{
    public static class StrConst
    {
        #region Fixed strings
        public const string FixColon = ":";
        public const string FixCommaSpace = ", ";

        /// <summary>
        /// LogCfgHelper replaces these placeholders with the matching special folder path when it
        /// expands a configured log file name.
        /// </summary>
        public const string FixCommonApplicationData = "%CommonApplicationData%";
        public const string FixCommonDesktopDirectory = "%CommonDesktopDirectory%";
        public const string FixCommonDocuments = "%CommonDocuments%";

        /// <summary>
        /// Gives 21 characters, from the two-digit year through the milliseconds;
        /// Log.FormatWithDatetime pads it to 23 so the message columns line up.
        /// </summary>
        public const string FixDateFormat = "yy-MM-dd HH:mm:ss:fff";
        public const string FixDesktopDirectory = "%DesktopDirectory%";

        public const string FixDoubleSpace = "  ";
        public const string FixEmpty = "";
        public const string FixExceptionEventLogIsNull = "eventLog";

        public const string FixExceptionReadingLogConfig = "Reading log configuration failed.";

        public const string FixExceptionUnknownLogType = "EventLogLogger.Append: Unknown LogTypeEnum value.";
        public const string FixMyDocuments = "%MyDocuments%";
        public const string FixSpace = " ";
        /// <summary>
        /// FileLogger passes this to Path.ChangeExtension, so a log named app.log is rotated to
        /// app.Temp.txt.
        /// </summary>
        public const string FixTempFileName = "Temp.txt";


        
        /// <summary>
        /// The first form holds the padded time, the padded type name and the text; the second puts
        /// 36 spaces before each continuation line.
        /// </summary>
        public const string FmtBuildDate1 = "{0}{1}{2}";
        public const string FmtBuildDate2 = "{0}{1}";

        public const string FmtBuildText = "{0:x2}{1}";

        public const string FmtDecodingFailed = "Log.InternalAppendData: Decoder was assigned but decoding failed: {0}";
        #endregion

        #region Parameters
        /// <summary>
        /// ServiceHelper matches each group of four exactly against the concatenated arguments.
        /// </summary>
        public const string FixCreateEventLogParam1 = "--createEventLog";
        public const string FixCreateEventLogParam2 = "-createEventLog";
        public const string FixCreateEventLogParam3 = "-cel";
        public const string FixCreateEventLogParam4 = "/cel";

        public const string FixDeleteEventLogParam1 = "--deleteEventLog";
        public const string FixDeleteEventLogParam2 = "-deleteEventLog";
        public const string FixDeleteEventLogParam3 = "-del";
        public const string FixDeleteEventLogParam4 = "/del";

        public const string FixInstallParam1 = "--install";
        public const string FixInstallParam2 = "-install";
        public const string FixInstallParam3 = "-i";
        public const string FixInstallParam4 = "/i";

        /// <summary>
        /// Passed to the installer itself to ask for removal, unlike the four user spellings below.
        /// </summary>
        public const string FixUninstallParam = "/u";
        public const string FixUninstallParam1 = "--uninstall";
        public const string FixUninstallParam2 = "-uninstall";
        public const string FixUninstallParam3 = "-u";
        public const string FixUninstallParam4 = "/u";
        #endregion
    }
}       
