/*
 * Registers the built-in set of feature flags on the options manager it is given, each with a
 * dotted name, a release state, a default and a user-facing description. InitializeDXPFeatures
 * builds an instance and runs Execute at once, and InternalOptions calls it from its constructor,
 * so these definitions exist before that constructor returns. Every definition here is made
 * unconditionally except System.LongPathsSupport, which is made only when Windows reports long
 * paths as enabled in the registry.
 */
using System;
using System.Security.AccessControl;
using Microsoft.Win32;
using RT_ClientServerInterface;
using Melnotro.Dxp.Classes;

namespace Melnotro.InternalOptions
{
    internal class AdvancedOptionsDXP : AdvancedOptionsBase
    {
        public AdvancedOptionsDXP(IInternalOptions aOptionManager) : base(aOptionManager)
        {
        }

        public static void InitializeDXPFeatures(IInternalOptions aOptionManager)
        {
            new AdvancedOptionsDXP(aOptionManager).Execute();
        }

        override public void Execute()
        {
            ServerName = String.Empty;

            // For options held as InternalOption, the state chosen here decides how GetValue
            // resolves them: isBeta, isDev and isReleased return the public default directly
            // unless OptionIsBetaFeature holds, while isUndefined and isOpenBeta go through
            // GetValueInternal with that default as fallback.
            DefineFeature("System.AllowBetaFeatures", TStateOfFeature.isUndefined, true, "Enable Beta feature program.", "");
            DefineFeature("System.ExceptionReport.ListAllThreads", TStateOfFeature.isUndefined, false, "Enable to have crash report contain the call stack of all running threads.", "");
            DefineFeature("OCC.AdvancedMemoryManager", TStateOfFeature.isUndefined, true, "Enable advanced memory manager for Open Cascade libraries.", "");
            DefineFeature("System.Connectivity.UseNonA365SslConnectionCaching", TStateOfFeature.isUndefined, false, "Use SSL connection caching for non Melnotro365 hosts.", "");
            DefineFeature("System.Connectivity.DisableSslConnectionCaching", TStateOfFeature.isUndefined, false, "Disable SSL connection caching for all hosts.", "");
            DefineFeature("UI.FastPanelDrag", TStateOfFeature.isReleased, true, "Enables optimized panel drag.", "");
            DefineFeature("UI.SmartDocumentSwitching", TStateOfFeature.isReleased, true, "Enable possibility to go back to last opened document if multiple documents collapsed into one tab.", "");
            DefineFeature("System.Performance.Monitor", TStateOfFeature.isBeta, false, "Track performance issues and send reports to Melnotro.", "");
            DefineFeature("System.SynchronizationContext", TStateOfFeature.isUndefined, true, "Use the property to disable unloading WinForms synchronization context", "");
            DefineFeature("System.AllowCefSharpRemoteDebugging", TStateOfFeature.isDev, false, "Allow CefSharp remote debugging tools.", "");
            DefineFeature(
                "System.UseWebView2",
                TStateOfFeature.isOpenBeta,
                false,
                true,
                "Use WebView2 for web browser.",
                ""
            );
            DefineFeature("UI.DocumentTabDropdownSorting", TStateOfFeature.isReleased, true, "Sort entries in document tab dropdown.", "");
            DefineFeature("System.ExceptionReport.CatchAll", TStateOfFeature.isUndefined, false, "Assume any exception is critical, and create a crash report. Set only by request from the support team.", "");
            DefineFeature("System.LicenseManagement2023", TStateOfFeature.isReleased, true, "Enables improved license management.", "");

            // When the OS setting is off the long-paths feature is not defined here at all, so a
            // read of that name finds no registered option and falls back to the reader's default.
            if (IsLongPathsEnabledInSystem())
            {
                DefineFeature("System.LongPathsSupport", TStateOfFeature.isOpenBeta, false, "Enables long paths support.", "");
            }

            DefineFeature("UI.UseNewFileMonitoring", TStateOfFeature.isOpenBeta, true, "Improved mechanism of tracking outside file modifications.", "");
            DefineFeature("System.ViewOnlyMode.Support", TStateOfFeature.isUndefined, true, "Enables view-only mode support for Harness and Multiboard.", "");
            DefineFeature("System.UnifiedLogin", TStateOfFeature.isOpenBeta, true, "Enables unified login to Melnotro Account via external browser.", "");
            DefineFeature("System.AllowSelfSignedCertificates", TStateOfFeature.isUndefined, false, "Enables the use of self-signed certificates (if enabled, it is advised to verify with your IT department).", "");
        }

        private bool IsLongPathsEnabledInSystem()
        {
            // ExecuteKey rights only allow reading; OpenSubKey returns null when the key is
            // absent, and a using block over null simply skips disposal.
            using (RegistryKey fileSystemOptions = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\FileSystem", RegistryRights.ExecuteKey))
            {
                // The null-conditional steps make a missing key or value yield false; the boxed
                // default false prints as "False", so only a stored value whose text is "1"
                // counts, e.g. a DWORD of 1 gives true and 0 gives false.
                return fileSystemOptions?.GetValue("LongPathsEnabled", false)?.ToString() == "1";
            }
        }
    }
}
