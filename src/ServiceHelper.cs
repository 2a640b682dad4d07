using System;
using System.Linq;
using System.Configuration.Install;

namespace Comet.ServiceUtils
{
    public static class ServiceHelper
    {
        /// <summary>
        /// All args are joined with nothing between them, so only a single switch matches; "-i"
        /// together with "x" gives "-ix" and does nothing. The match is case sensitive.
        /// </summary>
        public static void InstallUninstallService(string imagePath, string[] args, Action afterInstall, Action afterUninstall)
        {
            string joinedArgs = String.Concat(args);
            if (joinedArgs.Equals("--install") || joinedArgs.Equals("-install") || joinedArgs.Equals("-i") || joinedArgs.Equals("/i"))
            {
                // Runs the installers in the assembly at imagePath; failures are thrown by
                // InstallHelper and afterInstall is then skipped.
                ManagedInstallerClass.InstallHelper(new string[] { imagePath });

                if (afterInstall != null)
                {
                    afterInstall();
                }
            }

            else if (joinedArgs.Equals("--uninstall") || joinedArgs.Equals("-uninstall") || joinedArgs.Equals("-u") || joinedArgs.Equals("/u"))
            {
                ManagedInstallerClass.InstallHelper(new string[] { "/u", imagePath });

                if (afterUninstall != null)
                {
                    afterUninstall();
                }

            }

        }

        /// <summary>
        /// Uses the same joined-argument matching as InstallUninstallService; no action is taken
        /// for a switch unless a delegate is given.
        /// </summary>
        public static void CreateDeleteEventLog(string[] args, Action createEventLog, Action deleteEventLog)
        {
            string joinedArgs = String.Concat(args);
            if (joinedArgs.Equals("--createEventLog") || joinedArgs.Equals("-createEventLog") || joinedArgs.Equals("-cel") || joinedArgs.Equals("/cel"))
            {
                if (createEventLog != null)
                {
                    createEventLog();
                }
            }

            else if (joinedArgs.Equals("--deleteEventLog") || joinedArgs.Equals("-deleteEventLog") || joinedArgs.Equals("-del") || joinedArgs.Equals("/del"))
            {
                if (deleteEventLog != null)
                {
                    deleteEventLog();
                }
            }
        }


    }
}
