/*
 * On first use, loads the export assembly from this assembly's own folder and creates one instance
 * of the first exported type that implements IBomExportManager. Every later read of ExportManager
 * returns that same instance.
 */
using System;
using System.Linq;
using System.IO;
using System.Reflection;

namespace Melnotro.BOM.Export
{
    public static class BomExportFactory
    {
        private const string ExportManagerAssemblyName = "Melnotro.BOM.Export.dll";

        /// <summary>
        /// Lazy runs GetExportManager only once, so a null result from a failed type search stays
        /// cached.
        /// </summary>
        private static readonly Lazy<IBomExportManager> ExportManagerInstance = new Lazy<IBomExportManager>(GetExportManager);
        public static IBomExportManager ExportManager => ExportManagerInstance.Value;

        private static IBomExportManager GetExportManager()
        {
            var manager = Assembly.LoadFrom(Path.Combine(AssemblyDirectory, ExportManagerAssemblyName));

            // The first match in exported-type order wins, and it needs a public parameterless
            // constructor for the CreateInstance call below.
            Type foundType = manager.ExportedTypes.FirstOrDefault((type) => typeof(IBomExportManager).IsAssignableFrom(type));

            if (foundType == null)
            {
                return null;
            }

            return (IBomExportManager)Activator.CreateInstance(foundType);
        }

        private static string AssemblyDirectory
        {
            get
            {
                // CodeBase is a URI string, so its path is unescaped before the folder is taken;
                // for example, %20 becomes a space.
                UriBuilder uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
                return Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
            }
        }

    }


}
