using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

using Melnotro.Vcs.Git.Contracts;
using Melnotro.Vcs.Git.Contracts.Interfaces;
using Melnotro.Vcs.Git.Implementation.LibGit2;

namespace CSharpProviderFactory_Plugin
{
    [ClassInterface(ClassInterfaceType.None)]
    public class ProviderFactory_Plugin : IProviderFactory_Plugin
    {
        /// <summary>
        /// Entry point called by the host; it wires the container and configures LibGit2Sharp
        /// before any provider exists, so every later Git call sees these settings.
        /// </summary>
        public object InvokeProviderFactory(RT_ClientServerInterface.IClient client)
        {
            // Stored first because the container registration below reads GlobalVars.Client;
            // setting it later would register a null client.
            DXP.GlobalVars.Client = client;

            // Initialize all services before resolving the provider
            Melnotro.Vcs.Git.UI.Bootstrapper.Initialize(IoC.Container);
            Melnotro.Vcs.Git.Bootstrapper.Initialize(IoC.Container);

            // Help LibGit2Sharp find native libraries explicitly
            FixNativeLibraryPath();

            // Turns off LibGit2Sharp's repository ownership check, so repositories owned by
            // another user open instead of being rejected.
            LibGit2Sharp.GlobalSettings.SetOwnerValidation(false);
            var longPathsEnabled = DXP.Utils.IsLongPathsSupported();
            if (longPathsEnabled)
            {
                // Only set when the host reports long path support; otherwise the LibGit2Sharp
                // default stays in place.
                using (var configuration = LibGit2Sharp.Configuration.BuildFrom(null))
                    configuration.Set("core.longpaths", longPathsEnabled, LibGit2Sharp.ConfigurationLevel.Global);
            }

            Logger.Debug($"LongPathsEnabled : {longPathsEnabled}");

            // Resolve the provider from the container
            var provider = IoC.Container.Resolve<IGitProvider>();
            return provider;
        }

        private static void FixNativeLibraryPath()
        {
            // Set the native library path explicitly to ensure LibGit2Sharp can find it
            if (string.IsNullOrEmpty(LibGit2Sharp.GlobalSettings.NativeLibraryPath))
            {
                var assemblyLocation = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                if (!string.IsNullOrEmpty(assemblyLocation))
                {
                    // The runtimes folder is expected to be at the same level as the plugin assembly
                    var architecture = RuntimeInformation.ProcessArchitecture.ToString().ToLower();
                    // For an x64 process this resolves to "<plugin
                    // folder>\runtimes\win-x64\native", so the runtimes folder must ship beside
                    // the plugin assembly.
                    LibGit2Sharp.GlobalSettings.NativeLibraryPath = Path.Combine(assemblyLocation, "runtimes", $"win-{architecture}", "native");
                }
            }
        }
    }
}
