/*
 * Declares the COM-visible preferences contract. It lists a getter for each setting, then a setter
 * for most of them, then calls that manage two string lists (recent layouts and no-restore kinds)
 * and calls that initialise, export and save. Flags cross as one-byte booleans, text as BSTRs,
 * numeric settings as 32-bit ints, and the remaining settings as the T-prefixed types. The
 * interface derives directly from IUnknown, so native clients bind to it by slot position, and the
 * declaration order is part of the contract.
 */
using System.Runtime.InteropServices;
using RT_NetworkActivityMonitor.Common;
using rt_basic;

namespace RT_ClientServerInterface;

/// <summary>
/// This GUID is the interface ID that clients pass to QueryInterface. Changing it stops every
/// client built against the old value from obtaining the interface.
/// </summary>
[System.Runtime.InteropServices.GuidAttribute("C7C0D3E5-D3BD-4541-BA2F-809AC801FFE0")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
[System.Runtime.InteropServices.ComVisible(true)]

public interface ISystemPreferences
{
    /// <summary>
    /// Each bool return is marked I1, so it travels as a single byte. Without the marking, COM
    /// interop would use a two-byte VARIANT_BOOL, and a native side returning one byte would be
    /// misread. The same marking is repeated on every bool parameter of the setters below.
    /// </summary>
    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool GetAccessFeaturesInDevelopment ();

    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool GetActivateLastActiveOnClose ();

    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool GetAlwaysShowNavBarInTasks ();

    /// <summary>
    /// Integer settings are blittable 32-bit values and need no marshalling attribute. No range is
    /// checked by this signature, so any int value reaches the implementation.
    /// </summary>
    int GetAnimationSpeed ();

    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool GetAutoHideDocumentsBar ();

    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool GetAutosaveToolsLayout ();

    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool GetAutoShowComponentSymbols ();

    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool GetAutoTransparentToolbars ();

    int GetBorrowDurationInHours ();

    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool GetBuiltInNavigationBar ();

    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool GetCommandStatusBarVisible ();

    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool GetConnectivityInsightClickPreview ();

    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool GetConnectivityInsightClickTextHint ();

    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool GetConnectivityInsightClickTree ();

    int GetConnectivityInsightHoverDelay ();

    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool GetConnectivityInsightHoverPreview ();

    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool GetConnectivityInsightHoverTextHint ();

    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool GetConnectivityInsightHoverTree ();

    /// <summary>
    /// The current allowed network areas can only be read through this interface: there is no
    /// matching setter. The user-chosen value has both GetUserAllowedNetworkAreas and
    /// SetUserAllowedNetworkAreas.
    /// </summary>
    TAllowedNetworkAreas GetCurrentAllowedNetworkAreas ();

    /// <summary>
    /// The implementation allocates the returned BSTR. The interop layer copies it into a managed
    /// string and frees it, so the caller is left holding no native string.
    /// </summary>
    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]string GetCurrentLookAndFeel ();

    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool GetDynamicAutoTransparency ();

    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool GetEnableConnectivityInsight ();

    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool GetEnableDocumentInsight ();

    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool GetEnableHyperlinkInsight ();

    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool GetEnableProjectInsight ();

    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool GetEqualButtonsInDocumentsBar ();

    /// <summary>
    /// TSize and the other T-prefixed types carry no MarshalAs, so they cross using the layout of
    /// their own declarations. Changing one of those types also changes the binary form of this
    /// interface.
    /// </summary>
    TSize GetFavoritesThumbnailSize ();

    TDocumentsBarGrouping GetGroupingInDocumentsBar ();

    /// <summary>
    /// HelpTrace is read-only here, because the setter block has no SetHelpTrace.
    /// </summary>
    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool GetHelpTrace ();

    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool GetHideBinderViewTabs ();

    int GetHideDelay ();

    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool GetHideFloatingPanels ();

    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool GetHyperlinkInsightClickEnabled ();

    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool GetHyperlinkInsightHoverEnabled ();

    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool GetIntegratedHelpSystem ();

    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool GetMiddleClickClosesDocumentTab ();

    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool GetMultilineDocumentsBar ();

    /// <summary>
    /// The no-restore list is read one entry at a time by index, and GetNoRestoreKindCount gives
    /// how many entries there are. Through this interface the list is changed only by
    /// ClearNoRestoreKinds and AddNoRestoreKind.
    /// </summary>
    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]string 
GetNoRestoreKind (int argIndex);

    int GetNoRestoreKindCount ();

    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool GetOpenTasksIfNothingOpen ();

    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool GetPathInTitleBar ();

    int GetPopupDelay ();

    int GetRecentLayoutCount ();

    /// <summary>
    /// Recent layouts follow the same pattern of a count plus an indexed getter. They change
    /// through AddRecentLayout and DeleteRecentLayout rather than through a setter.
    /// </summary>
    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]string 
GetRecentLayouts (int argIndex);

    TConfirmationOption GetReloadDocumentsModifiedOutside ();

    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool GetRememberFormForDocKind ();

    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool GetRestoreOpenDocuments ();

    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool GetStatusBarVisible ();

    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool GetSuppressStartupScreen ();

    /// <summary>
    /// The three transparency values are separate ints with separate setters. Nothing in this
    /// contract keeps lowest, highest and force in any order relative to one another.
    /// </summary>
    int GetTransparencyForce ();

    int GetTransparencyHighest ();

    int GetTransparencyLowest ();

    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]string GetUIThemeName ();

    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool GetUseAnimatedPanels ();

    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool GetUseExternalWebBrowser ();

    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool GetUseLocalizedDialogs ();

    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool GetUseLocalizedResources ();

    TAllowedNetworkAreas GetUserAllowedNetworkAreas ();

    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool GetUseSystemLocaleLanguage ();

    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool GetVSStyleCtrlTab ();

    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool GetWin7TaskbarJumpLists ();

    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool GetWin7TaskbarProgress ();

    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool GetWin7TaskbarThumbnails ();

    /// <summary>
    /// The setters follow the same order as their getters, leaving out those that have no setter.
    /// Each takes its value as an [In] parameter, so nothing is marshalled back to the caller.
    /// </summary>
    void SetAccessFeaturesInDevelopment ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In] bool argValue);

    void SetActivateLastActiveOnClose ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In] bool argValue);

    void SetAlwaysShowNavBarInTasks ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In] bool argValue);

    void SetAnimationSpeed ([System.Runtime.InteropServices.In] int argValue);

    void SetAutoHideDocumentsBar ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In] bool argValue);

    void SetAutosaveToolsLayout ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In] bool argValue);

    void SetAutoShowComponentSymbols ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In] bool argValue);

    void SetAutoTransparentToolbars ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In] bool argValue);

    void SetBorrowDurationInHours ([System.Runtime.InteropServices.In] int argValue);

    void SetBuiltInNavigationBar ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In] bool argValue);

    void SetCommandStatusBarVisible ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In] bool argValue);

    void SetConnectivityInsightClickPreview ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In] bool argValue);

    void SetConnectivityInsightClickTextHint ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In] bool argValue);

    void SetConnectivityInsightClickTree ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In] bool argValue);

    void SetConnectivityInsightHoverDelay ([System.Runtime.InteropServices.In] int argValue);

    void SetConnectivityInsightHoverPreview ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In] bool argValue);

    void SetConnectivityInsightHoverTextHint ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In] bool argValue);

    void SetConnectivityInsightHoverTree ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In] bool argValue);

    /// <summary>
    /// Any string can be passed here, including null, which crosses as a null BSTR. How null or
    /// empty names are treated is left to the implementation.
    /// </summary>
    void SetCurrentLookAndFeel ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.In] string argValue);

    void SetDynamicAutoTransparency ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In] bool argValue);

    void SetEnableConnectivityInsight ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In] bool argValue);

    void SetEnableDocumentInsight ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In] bool argValue);

    void SetEnableHyperlinkInsight ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In] bool argValue);

    void SetEnableProjectInsight ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In] bool argValue);

    void SetEqualButtonsInDocumentsBar ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In] bool argValue);

    void SetFavoritesThumbnailSize ([System.Runtime.InteropServices.In] TSize argValue);

    void SetGroupingInDocumentsBar ([System.Runtime.InteropServices.In] TDocumentsBarGrouping argValue);

    void SetHideBinderViewTabs ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In] bool argValue);

    void SetHideDelay ([System.Runtime.InteropServices.In] int argValue);

    void SetHideFloatingPanels ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In] bool argValue);

    void SetHyperlinkInsightClickEnabled ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In] bool argValue);

    void SetHyperlinkInsightHoverEnabled ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In] bool argValue);

    void SetIntegratedHelpSystem ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In] bool argValue);

    void SetMiddleClickClosesDocumentTab ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In] bool argValue);

    void SetMultilineDocumentsBar ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In] bool argValue);

    void SetOpenTasksIfNothingOpen ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In] bool argValue);

    void SetPathInTitleBar ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In] bool argValue);

    void SetPopupDelay ([System.Runtime.InteropServices.In] int argValue);

    void SetReloadDocumentsModifiedOutside ([System.Runtime.InteropServices.In] TConfirmationOption argValue);

    void SetRememberFormForDocKind ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In] bool argValue);

    void SetRestoreOpenDocuments ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In] bool argValue);

    void SetStatusBarVisible ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In] bool argValue);

    void SetSuppressStartupScreen ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In] bool argValue);

    void SetTransparencyForce ([System.Runtime.InteropServices.In] int argValue);

    void SetTransparencyHighest ([System.Runtime.InteropServices.In] int argValue);

    void SetTransparencyLowest ([System.Runtime.InteropServices.In] int argValue);

    void SetUIThemeName ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.In] string argValue);

    void SetUseAnimatedPanels ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In] bool argValue);

    void SetUseExternalWebBrowser ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In] bool argValue);

    void SetUseLocalizedDialogs ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In] bool argValue);

    void SetUseLocalizedResources ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In] bool argValue);

    void SetUserAllowedNetworkAreas ([System.Runtime.InteropServices.In] TAllowedNetworkAreas argValue);

    void SetUseSystemLocaleLanguage ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In] bool argValue);

    void SetVSStyleCtrlTab ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In] bool argValue);

    void SetWin7TaskbarJumpLists ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In] bool argValue);

    void SetWin7TaskbarProgress ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In] bool argValue);

    void SetWin7TaskbarThumbnails ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In] bool argValue);

    void InitProductSpecifiedPrefs ();

    /// <summary>
    /// Unlike SavePreferencesToFile, this export takes no file name, so the implementation decides
    /// where the output goes.
    /// </summary>
    void Export_ToIniFile ();

    /// <summary>
    /// These void signatures use the default HRESULT translation. If the implementation reports an
    /// error HRESULT, for example when saving fails, managed callers receive it as an exception.
    /// </summary>
    void SavePreferencesToFile ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.In] string argFileName);

    /// <summary>
    /// AddRecentLayout takes a path, but DeleteRecentLayout takes an index. To remove a known path,
    /// a caller must first find its position through GetRecentLayoutCount and GetRecentLayouts.
    /// </summary>
    void AddRecentLayout ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.In] string argLayoutPath);

    void DeleteRecentLayout (int argIndex);

    void OpenDocumentsRestored ();

    /// <summary>
    /// No call removes a single no-restore kind. To drop one entry, a caller clears the whole list
    /// and re-adds the others with AddNoRestoreKind.
    /// </summary>
    void ClearNoRestoreKinds ();

    void AddNoRestoreKind ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.In] string argDocumentKind);

    /// <summary>
    /// Takes a document kind as a string and answers with a one-byte bool, like every other bool in
    /// this interface.
    /// </summary>
    [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool 
DoRestoreKind ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.In] string argDocumentKind);
}
