/*
 * For each provider type known to IProviderDefinitions, looks for its library file in a folder and
 * loads it natively with LoadLibrary. It then finds the ProviderFactory export with GetProcAddress
 * and calls it to obtain an IVcsProvider. Every entry whose file exists yields one NativeProvider
 * in metadata order. Handles of successfully loaded libraries are kept by path, ignoring case, and
 * the libraries stay loaded.
 */
using System;
using System.Runtime.InteropServices;
using Melnotro.VersionControl.Contracts.Interfaces;
using Melnotro.VersionControl.Contracts.Models;
using RT_VcsInterfaces;
using Logger = Melnotro.Dxp.Classes.Logger;

namespace Melnotro.VersionControl.DomainServices
{
    /// <summary>
    /// Loads the provider libraries a folder holds: each provider type's library file (see
    /// ProviderDefinitions) is loaded and its ProviderFactory export asked for the provider. A
    /// library that is there but does not load is listed as not loaded.
    /// </summary>
    public class ProviderLoader : IProviderLoader
    {
        private const string ProviderFactoryExport = "ProviderFactory";

        private readonly IProviderDefinitions providerDefinitions;
        /// <summary>
        /// Delegate the scan calls for each file; the constructor always points it at
        /// LoadLibraryProvider.
        /// </summary>
        private readonly ProvderLoader loader;
        private readonly Dictionary<string, IntPtr> loadedLibraries = new Dictionary<string, IntPtr>(StringComparer.OrdinalIgnoreCase);

        public ProviderLoader(IProviderDefinitions providerDefinitions)
        {
            this.providerDefinitions = providerDefinitions;
            loader = LoadLibraryProvider;
        }

        public List<NativeProvider> LoadProvidersFromFolder(string folderPath, bool checkExisting)
        {
            var result = new List<NativeProvider>();
            // A null, empty or missing folder yields an empty list, not an error.
            if (string.IsNullOrEmpty(folderPath) || !Directory.Exists(folderPath))
            {
                return result;
            }

            foreach (var metadata in providerDefinitions.ProvidersMetadata)
            {
                // An entry without a default file name has no library to look for and adds nothing
                // to the result.
                if (string.IsNullOrEmpty(metadata.DefaultFileName))
                {
                    continue;
                }

                var fileName = Path.Combine(folderPath, metadata.DefaultFileName);
                // A missing file is skipped and adds no entry. With checkExisting, a path this
                // instance already loaded is skipped too, so rescanning a folder does not load it
                // twice. Without checkExisting the library is loaded again and its handle entry is
                // replaced.
                if (!File.Exists(fileName) || (checkExisting && loadedLibraries.ContainsKey(fileName)))
                {
                    continue;
                }

                IVcsProvider provider = null;
                try
                {
                    if (loader(fileName, out provider, out var handle))
                    {
                        // Only a successful load records the handle.
                        loadedLibraries[fileName] = handle;
                    }
                }
                catch (Exception exception)
                {
                    // Any exception from loading or from the factory is logged and turned into a
                    // null provider, so one bad library does not stop the scan.
                    Logger.Error(exception, $"VCS provider {fileName} failed to load");
                    provider = null;
                }

                // Added whether or not loading succeeded, so each existing file appears once in
                // the result.
                result.Add(new NativeProvider(metadata, provider));
            }

            return result;
        }

        private static bool LoadLibraryProvider(string fileName, out IVcsProvider provider, out nint handle)
        {
            provider = null;
            handle = LoadLibrary(fileName);
            // LoadLibrary returns a zero handle when the file cannot be loaded.
            if (handle == IntPtr.Zero)
            {
                return false;
            }

            var factoryAddress = GetProcAddress(handle, ProviderFactoryExport);
            if (factoryAddress == IntPtr.Zero)
            {
                // A library without the export is no provider, so it is released at once and no
                // handle is passed back.
                NativeMethods.FreeLibrary(handle);
                handle = IntPtr.Zero;
                return false;
            }

            // Success requires both a zero return code from the factory and a non-null provider.
            var factory = (NativeMethods.ProviderFactory)Marshal.GetDelegateForFunctionPointer(factoryAddress, typeof(NativeMethods.ProviderFactory));
            return factory(out provider) == 0 && provider != null;
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr LoadLibrary(string fileName);

        /// <summary>
        /// Ansi because GetProcAddress accepts export names only as ANSI strings.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Ansi)]
        private static extern IntPtr GetProcAddress(IntPtr module, string procName);
    }
}
