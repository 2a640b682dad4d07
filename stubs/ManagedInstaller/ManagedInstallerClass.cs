// Stand-in for the framework's System.Configuration.Install.ManagedInstallerClass, whose
// InstallHelper throws NotImplementedException under Mono. The library references it in place of
// the framework assembly off Windows; only the member that ServiceHelper calls is here.
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace System.Configuration.Install
{
    public static class ManagedInstallerClass
    {
        /// <summary>
        /// { imagePath } runs Install then Commit of each installer in the assembly at imagePath,
        /// { "/u", imagePath } runs Uninstall. An installer is a non-abstract Installer subclass
        /// marked [RunInstaller(true)].
        /// </summary>
        public static void InstallHelper(string[] args)
        {
            bool uninstall = args[0] == "/u";
            Assembly assembly = Assembly.LoadFrom(args[args.Length - 1]);
            foreach (Type type in assembly.GetTypes().Where(t => !t.IsAbstract && typeof(Installer).IsAssignableFrom(t)))
            {
                var runInstaller = (RunInstallerAttribute)Attribute.GetCustomAttribute(type, typeof(RunInstallerAttribute));
                if (runInstaller == null || !runInstaller.RunInstaller)
                {
                    continue;
                }

                Installer installer = (Installer)Activator.CreateInstance(type);
                if (uninstall)
                {
                    installer.Uninstall(null);
                }
                else
                {
                    IDictionary state = new Hashtable();
                    installer.Install(state);
                    installer.Commit(state);
                }
            }
        }
    }
}
