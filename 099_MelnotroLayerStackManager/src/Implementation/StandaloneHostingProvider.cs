using System;
using System.IO;
using System.Reflection;
using Melnotro.Infrastructure.AppDomains;
using Melnotro.Infrastructure.Components.Hosting;

namespace Melnotro.LayerStackManager.Implementation
{
    /// <summary>
    /// Hosting provider for standalone activity.
    /// </summary>
    internal class StandaloneHostingProvider : IComponentHostingProvider
    {
        /// <summary>
        /// <see cref="AssemblyResolver"/>.
        /// </summary>
        private readonly AssemblyResolver assemblyResolver;

        /// <summary>
        /// <see cref="StandaloneHostingProvider"/>.
        /// </summary>
        public StandaloneHostingProvider()
        {
            // Assemblies are resolved from this assembly's own folder.
            assemblyResolver = new AssemblyResolver(new string[]
            {
                Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
            });

            // User data lives under the roaming AppData folder, for example
            // ...\Melnotro\LayerStackManager.
            UserDataLocation = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), $@"Melnotro\{ComponentId}");
        }

        /// <inheritdoc />
        public void Dispose()
        {
            assemblyResolver.Dispose();
        }

        /// <inheritdoc />
        public string ComponentId => "LayerStackManager";

        /// <inheritdoc />
        public ComponentHostingMode HostingMode => ComponentHostingMode.Native;

        /// <inheritdoc />
        public IAssemblyResolver AssemblyResolver => assemblyResolver;

        /// <inheritdoc />
        public string UserDataLocation { get; }

        public bool IsNoGuiMode => false;
    }
}
