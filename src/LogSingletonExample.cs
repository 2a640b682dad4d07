/*
 * Shows a lazily created, single shared Log subclass whose static Append forwards messages to that
 * instance.
 */
using Comet.ServiceUtils;

namespace Comet.ServiceUtils
{
    public class LogSingletonExample:Log
    {
        /*
         * The following is a thread safe version of singleton log 
         */

        private static volatile LogSingletonExample instance;
        private static object oLock = new object();

        public static LogSingletonExample Instance
        {
            get
            {
                // Double-checked locking: the outer test skips the lock once the instance exists,
                // and the inner test stops two threads that both saw null from creating two
                // instances.
                if (instance == null)
                {
                    lock (oLock)
                    {
                        if (instance == null)
                        {
                            instance = new LogSingletonExample(); 
                        }
                    }
                }
                return instance;
            }
        }


        public static void Append(LogTypeEnum type, string msg)
        {
            Instance.InternalAppend(type, msg);
        }
    }
}
