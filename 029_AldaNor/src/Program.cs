/*
 * Picks one action from the command-line switches: install, uninstall, encrypt the configuration
 * passwords, or run the service. The install, uninstall and encrypt modes each do one thing and
 * exit. Otherwise an interactive session calls Run directly on the main thread. A non-interactive
 * start hands the service to the service control manager.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.Reflection;
using System.ServiceProcess;
using Mono.Options;

namespace AldaNor
{
    enum RunMode
    {
        Normal,
        Install,
        Uninstall,
        EncryptPasswords
    }

    static class Program
    {
        static void Main()
        {
            var runmode = RunMode.Normal;
            var options = new OptionSet
            {
                { "install", x => runmode = RunMode.Install },
                { "uninstall", x => runmode = RunMode.Uninstall },
                { "encryptpasswords", x => runmode = RunMode.EncryptPasswords }
            };
            // The executable path that leads the arguments is left unmatched; if several switches
            // are given, the last one processed sets the mode.
            options.Parse(Environment.GetCommandLineArgs());

            if (runmode != RunMode.Normal)
            {
                // The assemblypath parameter tells the installer which executable to register as
                // the service.
                var context = new InstallContext(null, new[] { "/assemblypath=" + Assembly.GetEntryAssembly().Location });

                switch (runmode)
                {
                    case RunMode.Install:
                        using (TransactedInstaller ti = new TransactedInstaller())
                        {
                            ti.Installers.Add(new AldaNorInstaller());
                            ti.Context = context;
                            // TransactedInstaller rolls back the installation if any step fails.
                            ti.Install(new Hashtable());
                        }
                        break;
                    case RunMode.Uninstall:
                        using (TransactedInstaller ti = new TransactedInstaller())
                        {
                            ti.Installers.Add(new AldaNorInstaller());
                            ti.Context = context;
                            ti.Uninstall(null);
                        }
                        break;
                    case RunMode.EncryptPasswords:
                        ConfigHelper.EncryptPasswords();
                        break;
                }
            }
            else if (Environment.UserInteractive)
            {
                var service = new AldaNor();
                // Blocks on this thread; in this mode nothing calls OnStop, so the loop runs until
                // the process ends.
                service.Run();
                return;
            }
            else
            {
                var ServicesToRun = new ServiceBase[] { new AldaNor() };
                ServiceBase.Run(ServicesToRun);
            }
        }
    }
}
