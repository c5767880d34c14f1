/*
 * Checks for add-in updates and launches an external updater. An AddinUpdater, built from the
 * configuration store's API URL and CAD system name, reports whether a newer package exists and
 * provides its version and download URL. LaunchUpdater passes the current and new versions and the
 * URL as quoted arguments to an updater executable in a subfolder, requesting elevation, and does
 * not wait for it. Errors are logged and never thrown to the caller.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using SelsaRix.ConfigurationStore;
using SelsaRix.ConfigurationStore.Models;
using SelsaRix.Importer;
using SelsaRix.GarmeTia;
using Log = SelsaRix.InternalLogger.Log;


namespace GalroZo.Source_Code
{
    class MelnotroUpdater
    {
        const string UPDATER_APP_NAME = "SelsaRixMelnotroUpdater.exe";
        private readonly AddinUpdater addinUpdater;

        public MelnotroUpdater(ConfigurationStore<ConfigurationModelMelnotro> configurationStore)
        {
            // The package name is fixed; the other two arguments are passed as null.
            addinUpdater = new AddinUpdater(configurationStore.ApiUrl,
                                    configurationStore.GetConfiguration().GetCadSystemName(),
                                    null,
                                    "_SelsaRixExtractor_AddIn.msi",
                                    null);
        }

        public void LaunchUpdater()
        {
            try
            {
                var updateInfo = GetUpdateInfo();
                if (updateInfo == null)
                {
                    Log.Error("MelnotroUpdater.LaunchUpdater().Failed to retrieve update info.");
                    return;
                }
                var currentVersion = SelsaRix.GarmeTia.Utils.GetExtractorVersion();
                // Item1 carries the new version and Item2 the download URL.
                var newVersion = updateInfo.Item1;
                var downloadUrl = updateInfo.Item2;

                // Disposing the Process object only releases the handle; the started updater keeps
                // running.
                using (Process p = new Process())
                {
                    p.StartInfo.UseShellExecute = true;
                    p.StartInfo.FileName = GetUpdaterFullFileName();
                    // With shell execution, the runas verb asks the system for elevation before
                    // the updater starts.
                    p.StartInfo.Verb = "runas";                  
                    p.StartInfo.Arguments = $"-currentversion {QuoteArgument(currentVersion)} -version {QuoteArgument(newVersion)} -downloadUrl {QuoteArgument(downloadUrl)}";
                    p.Start();
                }

            }
            catch (Win32Exception e)
            {
                // Any Win32Exception from Start is logged as a cancellation. A declined elevation
                // prompt is one source of this exception.
                Log.Info("MelnotroUpdater.LaunchUpdater(). User cancelled update " + e.Message);
            }
            catch (Exception e1)
            {
                Log.Info("MelnotroUpdater.LaunchUpdater(). Error happenned on attempt to launch updater " + e1.Message);
            }
        }

        public bool AddInHasUpdates()
        {
            try
            {
                // A malformed version string makes the Version constructor throw; that exception
                // is caught below and the method returns false.
                Version currentVersion = new Version(SelsaRix.GarmeTia.Utils.GetExtractorVersion());
                return addinUpdater.AddinHasUpdates(currentVersion);
            }
            catch (Exception e)
            {
                Log.Error($"Extractor.AddInHasUpdates(). Failed to retrieve update info, {e.Message}");
            }

            return false;
        }

        private string GetUpdaterFullFileName()
        {
            return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
                "MelnotroUpdater",
                UPDATER_APP_NAME);
        }

        /// <summary>
        /// Quotes a value by Windows command-line rules. Backslashes before a quote are doubled and
        /// the quote is escaped, and trailing backslashes are doubled so the closing quote stays
        /// literal. For example, a"b becomes "a\"b", C:\dir\ becomes "C:\dir\\", and null becomes
        /// "".
        /// </summary>
        private static string QuoteArgument(string value)
        {
            var escaped = Regex.Replace(value ?? string.Empty, @"(\\*)""", @"$1$1\""");
            escaped = Regex.Replace(escaped, @"(\\+)$", "$1$1");
            return "\"" + escaped + "\"";
        }

        Tuple<string, string> GetUpdateInfo()
        {
            return addinUpdater.GetPluginInfo();
        }
    }
}
