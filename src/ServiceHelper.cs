/*
 * Interprets command-line switches for service setup: install or uninstall through the .NET
 * managed installer, or create or delete an event log through actions the caller supplies. A
 * callback runs only after a matching switch, and a null callback is skipped.
 */
using System;
using System.Linq;
using System.Configuration.Install;
using Comet.ServiceUtils.Constants;

namespace Comet.ServiceUtils
{
    public static class ServiceHelper
    {
        public static void InstallUninstallService(string imagePath, string[] args, Action afterInstall, Action afterUninstall)
        {
            // The arguments are joined with no separator, so a match needs the whole command line
            // to equal one spelling. {"-i"} matches, but {"-i", "x"} becomes "-ix" and matches
            // nothing.
            string joinedArgs = String.Concat(args);
            if (joinedArgs.Equals(StrConst.FixInstallParam1) || joinedArgs.Equals(StrConst.FixInstallParam2) || joinedArgs.Equals(StrConst.FixInstallParam3) || joinedArgs.Equals(StrConst.FixInstallParam4))
            {
                // For an install, InstallHelper receives the assembly path alone, and afterInstall
                // runs only if that call returns without throwing.
                ManagedInstallerClass.InstallHelper(new string[] { imagePath });

                if (afterInstall != null)
                {
                    afterInstall();
                }
            }

            else if (joinedArgs.Equals(StrConst.FixUninstallParam1) || joinedArgs.Equals(StrConst.FixUninstallParam2) || joinedArgs.Equals(StrConst.FixUninstallParam3) || joinedArgs.Equals(StrConst.FixUninstallParam4))
            {
                // Placing the /u flag before the path makes the installer uninstall instead.
                ManagedInstallerClass.InstallHelper(new string[] { StrConst.FixUninstallParam, imagePath });

                if (afterUninstall != null)
                {
                    afterUninstall();
                }

            }

        }

        public static void CreateDeleteEventLog(string[] args, Action createEventLog, Action deleteEventLog)
        {
            string joinedArgs = String.Concat(args);
            // If neither switch group matches, nothing happens and no error is raised.
            if (joinedArgs.Equals(StrConst.FixCreateEventLogParam1) || joinedArgs.Equals(StrConst.FixCreateEventLogParam2) || joinedArgs.Equals(StrConst.FixCreateEventLogParam3) || joinedArgs.Equals(StrConst.FixCreateEventLogParam4))
            {
                if (createEventLog != null)
                {
                    createEventLog();
                }
            }

            else if (joinedArgs.Equals(StrConst.FixDeleteEventLogParam1) || joinedArgs.Equals(StrConst.FixDeleteEventLogParam2) || joinedArgs.Equals(StrConst.FixDeleteEventLogParam3) || joinedArgs.Equals(StrConst.FixDeleteEventLogParam4))
            {
                if (deleteEventLog != null)
                {
                    deleteEventLog();
                }
            }
        }


    }
}
