/*
 * Message categories numbered 0 to 18. Log.GetLogType matches their names as text, and the names
 * are written into log output.
 */
namespace Comet.ServiceUtils
{
    public enum LogTypeEnum
    {
        Info = 0,
        Warning = 1,
        Error = 2,
        Verbose = 3,
        SuperVerbose = 4,
        DataVerbose = 5,
        WarningVerbose = 6,
        ErrorVerbose = 7,
        Debug0 = 8,
        Debug1 = 9,
        Debug2 = 10,
        Debug3 = 11,
        Debug4 = 12,
        Debug5 = 13,
        Debug6 = 14,
        Debug7 = 15,
        Debug8 = 16,
        Debug9 = 17,
        CommSvcStartOpVerbose = 18,
    }



}
