/*
 * Declares the host's main client API as an IUnknown-based COM interface. It offers getters for
 * service objects (analytics, logging, encryption, dialogs, options, UAC, feature checking), the
 * paths of special folders, and get/set pairs for user preferences. Every string crosses as a
 * BSTR, every bool as a one-byte value and every service object as an interface pointer, so the
 * managed signatures must match the native ones exactly. The position of each method fixes its
 * vtable slot, so new members can only be appended at the end without shifting the slots of
 * existing callers.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// Client API of the host, got through DxpImports.ClientApiGetClientApi or IClient.GetClientAPI.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IClientAPI_Interface
    {
        /// <summary>
        /// Service getters like this one return a COM interface pointer. The managed side receives
        /// a runtime-callable wrapper that holds a reference to the native object until it is
        /// released or collected.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_AnalyticsMonitorInterface.IAnalyticsMonitor GetAnalyticsMonitor();
        /// <summary>
        /// Returns a registry key path as a BSTR, and the SpecialFolder_ getters return folder
        /// paths the same way. The declaration fixes no format for these strings, so callers should
        /// not rely on separators or expansion beyond what the host returns.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string SpecialKey_SoftwareMelnotroAppDXP();
        [return: MarshalAs(UnmanagedType.BStr)]
        string SpecialFolder_MelnotroApplicationData();
        /// <summary>The registry key and the application data folder of an earlier installed version (by its index).</summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPrevSettings_SpecialKey_SoftwareMelnotroAppDXP(int argPreviousVersionIndex);
        /// <summary>
        /// The previous-version index is a plain 32-bit int. The declaration sets no bound on it,
        /// so which indexes are valid is decided by the host.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPrevSettings_SpecialFolder_MelnotroApplicationData(int argPreviousVersionIndex);
        [return: MarshalAs(UnmanagedType.BStr)]
        string SpecialFolder_MelnotroLibrary();
        [return: MarshalAs(UnmanagedType.BStr)]
        string SpecialFolder_MelnotroSystem();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_LoggerInterfaces.ILogManager GetLogManager();
        [return: MarshalAs(UnmanagedType.Interface)]
        IEncryptUtils GetEncryptUtils();
        [return: MarshalAs(UnmanagedType.BStr)]
        string SpecialFolder_AdvSimExtension();
        [return: MarshalAs(UnmanagedType.BStr)]
        string SpecialFolder_AllUserDocuments();
        [return: MarshalAs(UnmanagedType.BStr)]
        string SpecialFolder_PublicDocuments();
        [return: MarshalAs(UnmanagedType.BStr)]
        string SpecialFolder_DesignExamples();
        [return: MarshalAs(UnmanagedType.BStr)]
        string SpecialFolder_DesignTemplates();
        [return: MarshalAs(UnmanagedType.BStr)]
        string SpecialFolder_ExportPreferences();
        [return: MarshalAs(UnmanagedType.BStr)]
        string SpecialFolder_MelnotroAllUserApplicationData();
        [return: MarshalAs(UnmanagedType.BStr)]
        string SpecialFolder_MelnotroAllUserDocuments();
        [return: MarshalAs(UnmanagedType.BStr)]
        string SpecialFolder_MelnotroConstraintFiles();
        [return: MarshalAs(UnmanagedType.BStr)]
        string SpecialFolder_MelnotroDesignExplorer();
        [return: MarshalAs(UnmanagedType.BStr)]
        string SpecialFolder_MelnotroExtensions();
        [return: MarshalAs(UnmanagedType.BStr)]
        string SpecialFolder_MelnotroLibraryIntegrated();
        [return: MarshalAs(UnmanagedType.BStr)]
        string SpecialFolder_MelnotroLocalApplicationData();
        [return: MarshalAs(UnmanagedType.BStr)]
        string SpecialFolder_MelnotroMeshApplicationData();
        [return: MarshalAs(UnmanagedType.BStr)]
        string SpecialFolder_MelnotroScripts();
        [return: MarshalAs(UnmanagedType.BStr)]
        string SpecialFolder_MelnotroSecurityAllUserApplicationData();
        [return: MarshalAs(UnmanagedType.BStr)]
        string SpecialFolder_MelnotroSecurityService();
        [return: MarshalAs(UnmanagedType.BStr)]
        string SpecialFolder_MelnotroSystemLibrary();
        [return: MarshalAs(UnmanagedType.BStr)]
        string SpecialFolder_MelnotroSystemResources();
        [return: MarshalAs(UnmanagedType.BStr)]
        string SpecialFolder_MelnotroSystemTextures();
        [return: MarshalAs(UnmanagedType.BStr)]
        string SpecialFolder_MelnotroTaskingApplicationData();
        [return: MarshalAs(UnmanagedType.BStr)]
        string SpecialFolder_MelnotroVaultEditCache();
        [return: MarshalAs(UnmanagedType.BStr)]
        string SpecialFolder_MelnotroViewConfigurationsApplicationData();
        [return: MarshalAs(UnmanagedType.BStr)]
        string SpecialFolder_MyDesigns();
        [return: MarshalAs(UnmanagedType.BStr)]
        string SpecialFolder_Recovery();
        /// <summary>
        /// Bool results here and throughout are marshaled as one byte (I1), not as the four-byte
        /// Win32 BOOL that is the default for bool. This attribute must therefore stay on every
        /// bool member, or the value read back would be wrong.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsMelnotroViewer();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCurrentProductFullBuild();
        /// <summary>
        /// A string-in, string-out helper run by the host; a null argument crosses as a null BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string ExtractWholeFileNameFromPath([In, MarshalAs(UnmanagedType.BStr)] string argPath);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExistSpecific([In, MarshalAs(UnmanagedType.BStr)] string argFileName);
        /// <summary>
        /// The file name placed in the host program's folder (141 probes it for files it looks for).
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string ConvertFileNameToExeFileName([In, MarshalAs(UnmanagedType.BStr)] string argFileName);
        /// <summary>
        /// Preferences are plain Get and Set methods rather than COM properties, so each getter and
        /// each setter takes its own vtable slot in the order declared.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetPrefSuppressStartupScreen();
        void SetPrefSuppressStartupScreen([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetPrefOpenTasksIfNothingOpen();
        void SetPrefOpenTasksIfNothingOpen([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetUseSystemLocaleLanguage();
        void SetUseSystemLocaleLanguage([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetUseLocalizedDialogs();
        void SetUseLocalizedDialogs([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetUseLocalizedResources();
        void SetUseLocalizedResources([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// TConfirmationOption has no MarshalAs, so it crosses as its underlying integer. Its
        /// getter, GetReloadDocumentsModifiedOutside, sits much further down, and both depend on
        /// the enum's numbering matching the host's.
        /// </summary>
        void SetReloadDocumentsModifiedOutside([In] TConfirmationOption argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetPrefAutoTransparency();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetPrefDynamicAutoTransparency();
        /// <summary>
        /// The three transparency values are plain ints with no range stated here. The setters
        /// further down take the same ints back.
        /// </summary>
        int GetPrefTransparencyHighest();
        int GetPrefTransparencyLowest();
        int GetPrefTransparencyForce();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetPrefEnableDocumentInsight();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetPrefEnableProjectInsight();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetPrefEnableConnectivityInsight();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetPrefEnableHyperlinkInsight();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetPrefConnectivityInsightHoverTree();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetPrefConnectivityInsightHoverPreview();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetPrefConnectivityInsightHoverTextHint();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetPrefConnectivityInsightClickTree();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetPrefConnectivityInsightClickPreview();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetPrefConnectivityInsightClickTextHint();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetPrefHyperlinkInsightHoverEnabled();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetPrefHyperlinkInsightClickEnabled();
        /// <summary>
        /// The hover delay is an int whose unit this declaration does not give;
        /// SetPrefConnectivityInsightHoverDelay below writes it.
        /// </summary>
        int GetPrefConnectivityInsightHoverDelay();
        [return: MarshalAs(UnmanagedType.Interface)]
        IUIDialogManager GetUIDialogManager();
        /// <summary>
        /// EndCursor takes no argument, so it cannot say which BeginCursor call it closes.
        /// </summary>
        void BeginCursor([In] int argCursor);
        void EndCursor();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDxpNavigator GetDxpNavigator();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_NetworkActivityMonitor.INetworkActivityMonitor GetNetworkActivityMonitor();
        [return: MarshalAs(UnmanagedType.Interface)]
        IInternalOptions GetInternalOptions();
        /// <summary>
        /// These wakeup, synchronization and multithreading calls return nothing. The interface
        /// offers no getter for these states, so a caller cannot read back what it set.
        /// </summary>
        void DisableMainThreadWakeup();
        void EnableMainThreadWakeup();
        void CheckSynchronize();
        void SetMultithreadingInUse([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetDisableClearFlag([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IOptionsManager GetOptionsManager();
        [return: MarshalAs(UnmanagedType.BStr)]
        string SpecialFolder_MelnotroSystemTemplates();
        /// <summary>The document kinds the host does not reopen at its next start (preferences).</summary>
        int GetPrefNoRestoreKindCount();
        /// <summary>
        /// Read by index after asking GetPrefNoRestoreKindCount. There is only an Add setter, so
        /// this interface cannot remove a kind from the list.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPrefNoRestoreKind(int argIndex);
        void SetPrefNoRestoreKindAdd([In, MarshalAs(UnmanagedType.BStr)] string argKind);
        [return: MarshalAs(UnmanagedType.Interface)]
        IUACUtils GetUACUtils();
        [return: MarshalAs(UnmanagedType.BStr)]
        string SpecialFolder_MyDocuments();
        [return: MarshalAs(UnmanagedType.BStr)]
        string SpecialFolder_MelnotroSystemOutputJob();
        /// <summary>
        /// This is the getter for the value written by SetReloadDocumentsModifiedOutside, declared
        /// apart from its setter. Moving it next to the setter would change the vtable slots of
        /// every member in between.
        /// </summary>
        TConfirmationOption GetReloadDocumentsModifiedOutside();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISystemPreferences GetSystemPreferences();
        /// <summary>
        /// The setters for the transparency and insight preferences read earlier are declared after
        /// all of those getters. A new preference's getter and setter would both have to be
        /// appended at the end.
        /// </summary>
        void SetPrefAutoTransparency([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetPrefDynamicAutoTransparency([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetPrefEnableDocumentInsight([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetPrefEnableProjectInsight([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetPrefEnableConnectivityInsight([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetPrefEnableHyperlinkInsight([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetPrefConnectivityInsightHoverTree([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetPrefConnectivityInsightHoverPreview([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetPrefConnectivityInsightHoverTextHint([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetPrefConnectivityInsightClickTree([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetPrefConnectivityInsightClickPreview([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetPrefConnectivityInsightClickTextHint([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetPrefHyperlinkInsightHoverEnabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetPrefHyperlinkInsightClickEnabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The transparency and hover-delay setters take plain ints. The declaration checks no
        /// range, so any limit is up to the host.
        /// </summary>
        void SetPrefTransparencyHighest([In] int argValue);
        void SetPrefTransparencyLowest([In] int argValue);
        void SetPrefTransparencyForce([In] int argValue);
        void SetPrefConnectivityInsightHoverDelay([In] int argValue);
        /// <summary>The checker the client reports used features to (none when feature checks are off).</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Rt_EDMS.IFeatureChecker GetFeatureChecker();

        [return: MarshalAs(UnmanagedType.BStr)]
        string SpecialFolder_Desktop();
        [return: MarshalAs(UnmanagedType.BStr)]
        string SpecialFolder_MelnotroEmbeddedConstraintFiles();
        [return: MarshalAs(UnmanagedType.BStr)]
        string SpecialFolder_MelnotroReadOnlyProject();
        // True when the option to reload documents modified outside was changed in this session.
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetReloadDocumentsModifiedOutsideChanged();
        // The output generator (RT_Outputs.IOutputGenerator) now generating; null when none.
        void SetCurrentOutputGenerator([In, MarshalAs(UnmanagedType.IUnknown)] object argOutputGenerator);
        /// <summary>
        /// Adds one message string. This interface has no call to read or clear these messages.
        /// </summary>
        void AddShutdownMessage([In, MarshalAs(UnmanagedType.BStr)] string argMessage);
        // The folder of the program's button and cursor images.
        [return: MarshalAs(UnmanagedType.BStr)]
        string SpecialFolder_MelnotroSystemButtons();
    }
}
