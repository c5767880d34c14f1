/*
 * Runs a bundled MSI next to the running assembly when it is newer than the service version
 * recorded in the registry, or when no version is recorded. Init is the entry point. It first
 * checks that the installer file exists and gets its version, then reads the installed version,
 * and only then calls msiexec. The installer version comes from GetExtractorVersion; the file
 * itself is only checked for existence.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using SelsaRix.InternalLogger;
using SelsaRix.GarmeTia;
using Log = SelsaRix.InternalLogger.Log;

namespace GalroZo.Source_Code
{
    static class BoMService
    {
        const string INSTALLER_NAME = "SelsaRixService.bin";

        /// <summary>
        /// Returns null when the key, the value or its text is missing or empty. A non-empty string
        /// that is not a valid version makes the Version constructor throw.
        /// </summary>
        private static Version GetServiceVersion()
        {
            string serviceVersion = null;
            string serviceKey = @"SOFTWARE\SelsaRix\SelsaRixWindowsService";

            // Registry64 opens the 64-bit view, so a 32-bit process reads the same key rather than
            // the redirected one.
            using (RegistryKey hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
            using (RegistryKey key = hklm.OpenSubKey(serviceKey))
            {
                serviceVersion = key?.GetValue("Version")?.ToString();
            }

            Log.Debug("MelnotroBoMService.GetServiceVersion(). serviceVersion:'" + serviceVersion + "'");

            return string.IsNullOrEmpty(serviceVersion) ? null : new Version(serviceVersion);
        }

        private static Version GetInstallerVersion()
        {
            string installerPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), INSTALLER_NAME);
            Log.Debug("MelnotroBoMService.GetInstallerVersion(). installerPath:'" + installerPath + "'");

            // With no installer file present, Init stops here and never reads the registry.
            if (!File.Exists(installerPath))
            {
                return null;
            }
            var version = SelsaRix.GarmeTia.Utils.GetExtractorVersion();
            Log.Debug("MelnotroBoMService.GetInstallerVersion(). installerVersion:'" + version + "'");

            return new Version(version);
        }

        private static void InstallNewVersion()
        {
            string installDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            Log.Debug("MelnotroBoMService.InstallNewVersion(). installDir:'" + installDir + "'");

            Process p = new Process();
            p.StartInfo.UseShellExecute = true;
            p.StartInfo.FileName = "msiexec";
            // The working directory is the assembly folder, so the bare INSTALLER_NAME in the
            // arguments resolves to the bundled file.
            p.StartInfo.WorkingDirectory = installDir;
            //https://docs.microsoft.com/en-us/windows/win32/msi/standard-installer-command-line-options
            p.StartInfo.Arguments = $@"/passive /i {INSTALLER_NAME}";

            p.Start();
            // The caller blocks until msiexec exits.
            p.WaitForExit();

            Log.Debug($"MelnotroBoMService.InstallNewVersion(). HasExited:'{p.HasExited}'. ExitTime:'{p.ExitTime}'. ExitCode:'{p.ExitCode}'.");
        }

        public static void Init()
        {
            Version installerVersion = GetInstallerVersion();
            if (installerVersion is null)
            {
                return;
            }

            Version serviceVersion = GetServiceVersion();
            // Example: installer 2.1.0 against registry 2.0.5 installs; equal versions, or a
            // registry version that is higher, do nothing.
            if (serviceVersion is null || installerVersion > serviceVersion)
            {
                InstallNewVersion();
            }
        }
    }
}
