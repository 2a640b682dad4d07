/*
 * Contract that every log sink implements, plus a delegate with the same append signature.
 */
namespace Comet.ServiceUtils
{
    public interface ILogger
    {
        void Append(LogTypeEnum type, string msg);
        string ToDebugString();
    }


    public delegate void LogAppendDelegate(LogTypeEnum type, string msg);
}
