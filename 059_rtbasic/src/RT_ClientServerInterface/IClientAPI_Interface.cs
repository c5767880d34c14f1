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
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_AnalyticsMonitorInterface.IAnalyticsMonitor GetAnalyticsMonitor();
        [return: MarshalAs(UnmanagedType.BStr)]
        string SpecialKey_SoftwareMelnotroAppDXP();
        [return: MarshalAs(UnmanagedType.BStr)]
        string SpecialFolder_MelnotroApplicationData();
        [return: MarshalAs(UnmanagedType.BStr)]
        string ExtractWholeFileNameFromPath([In, MarshalAs(UnmanagedType.BStr)] string argPath);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExistSpecific([In, MarshalAs(UnmanagedType.BStr)] string argFileName);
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
        void SetReloadDocumentsModifiedOutside([In] TConfirmationOption argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetPrefAutoTransparency();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetPrefDynamicAutoTransparency();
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
        int GetPrefConnectivityInsightHoverDelay();
    }
}
