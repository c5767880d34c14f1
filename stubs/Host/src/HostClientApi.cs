// Stands in for the native host program's client API (RT_ClientServerInterface.IClientAPI_Interface):
// the special folders the plug-ins ask for (the application data folder: Melnotro/Host in the user's), the dialog manager, the user's registry key of the program, the client's options, the loaded feature checker, and no log manager; its analytics monitor records nothing. The library folder is the one given on the host's
// command line (--library); the system folder is the folder of the host and of Melnotro.DotNetSupport.
using System;
using System.IO;
using RT_ClientServerInterface;

namespace Host
{
    public partial class HostClientApi : IClientAPI_Interface
    {
        private readonly String libraryFolder;
        private readonly HostDialogManager dialogManager;
        private readonly TextWriter output;
        private readonly HostNetworkActivityMonitor networkActivityMonitor = new HostNetworkActivityMonitor();
        private readonly HostAnalyticsMonitor analyticsMonitor = new HostAnalyticsMonitor();
        private readonly IOptionsManager optionsManager;

        public HostClientApi(String libraryFolder, TextWriter output, IOptionsManager optionsManager)
        {
            this.optionsManager = optionsManager;
            this.libraryFolder = libraryFolder == null ? String.Empty : Path.GetFullPath(libraryFolder);
            dialogManager = new HostDialogManager(output);
            this.output = output;
        }

        public String SpecialFolder_MelnotroLibrary() => libraryFolder;

        /// <summary>The client's options (HostOptionsManager).</summary>
        public IOptionsManager GetOptionsManager() => optionsManager;

        // The host names its folders with a closing separator (callers append file names to them).
        public String SpecialFolder_MelnotroSystem() => AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\') + System.IO.Path.DirectorySeparatorChar;

        /// <summary>The system folder's Buttons folder (the program's button and cursor images: none here).</summary>
        public String SpecialFolder_MelnotroSystemButtons() => System.IO.Path.Combine(SpecialFolder_MelnotroSystem(), "Buttons") + System.IO.Path.DirectorySeparatorChar;

        /// <summary>The program's key below HKEY_CURRENT_USER, under which plug-ins keep their settings.</summary>
        public String SpecialKey_SoftwareMelnotroAppDXP() => @"Software\Melnotro\Host";

        // The program's application data folder: Melnotro/Host in the user's.
        public String SpecialFolder_MelnotroApplicationData() =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Melnotro", "Host");

        /// <summary>The host stand-in tracks no usage: its monitor records nothing.</summary>
        public global::RT_AnalyticsMonitorInterface.IAnalyticsMonitor GetAnalyticsMonitor() => analyticsMonitor;

        private readonly HostLogManager logManager = new HostLogManager();

        /// <summary>The host stand-in keeps no log: its log manager has logging off.</summary>
        public RT_LoggerInterfaces.ILogManager GetLogManager() => logManager;

        public IUIDialogManager GetUIDialogManager() => dialogManager;

        /// <summary>The feature checker is the module of the FeatureChecker server (part 209) when it is loaded; without it the features a plug-in reports go nowhere.</summary>
        public Rt_EDMS.IFeatureChecker GetFeatureChecker() => DXP.GlobalVars.Client?.GetServerModuleByName("FeatureChecker") as Rt_EDMS.IFeatureChecker;

        /// <summary>The host stand-in works offline: its monitor allows no network area.</summary>
        public RT_NetworkActivityMonitor.INetworkActivityMonitor GetNetworkActivityMonitor() => networkActivityMonitor;
    }
}
