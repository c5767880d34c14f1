/*
 * Declares one COM interface whose methods each return a different service interface, so a caller
 * holding this single reference can reach all of them. Every getter takes no argument except
 * ProjectSpecialStringResolver.
 */
using System;
using System.Runtime.InteropServices;
using DialogManager.Interfaces;
using DMObjectInteraction.Interfaces;
using RT_AutomaticReleaser;
using RT_ProductFeatureInterfaces;
using RT_Workspace;
using WS_Interfaces;

namespace DelphiObjects_Interfaces
{
  // IWSM_DelphiServiceConcentrator
  //  Just a grouping of widely used services to make calling them in Pascal easier.
  // =============================================================================
  [Guid("E7CD8A78-87B8-4F39-9F54-72E5961AAF10"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComVisible(true)]
  public interface IWSM_DelphiServiceConcentrator
  {
    /// <summary>
    /// Each getter is marshaled as an interface pointer. Because this is an IUnknown interface, the
    /// native side binds methods by slot, so inserting or reordering getters shifts every later
    /// slot and breaks existing callers; new services belong at the end.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IDMObjectHelper DMObjectHelper();

    [return: MarshalAs(UnmanagedType.Interface)]
    IDelphiObjectFactory DelphiObjectFactory();

    [return: MarshalAs(UnmanagedType.Interface)]
    IDelphiFunctions DelphiFunctions();

    [return: MarshalAs(UnmanagedType.Interface)]
    IDelphiCommands DelphiCommands();

    [return: MarshalAs(UnmanagedType.Interface)]
    IWSM_TreeViewExporter TreeViewExporter();

    [return: MarshalAs(UnmanagedType.Interface)]
    IWSM_LoadSaveManager LoadSaveManager();

    [return: MarshalAs(UnmanagedType.Interface)]
    IWSM_SpecialStringsResolver SpecialStringsResolver();

    /// <summary>
    /// The IStringFunction is passed in as an interface pointer, and the resolver for it comes
    /// back.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IProjectSpecialStringResolver ProjectSpecialStringResolver([In, MarshalAs(UnmanagedType.Interface)] IStringFunction argGetProjectPathFunc);

    [return: MarshalAs(UnmanagedType.Interface)]
    IWSM_PrinterSystemPreferences PrinterSystemPreferences();

    [return: MarshalAs(UnmanagedType.Interface)]
    IWSM_Archiver Archiver();

    [return: MarshalAs(UnmanagedType.Interface)]
    IWSM_DatabaseUpdateManager DatabaseUpdateManager();

    [return: MarshalAs(UnmanagedType.Interface)]
    IWSM_DialogManager2 DialogManager();

    [return: MarshalAs(UnmanagedType.Interface)]
    IRecentFilesManager RecentFilesManager();

    [return: MarshalAs(UnmanagedType.Interface)]
    IWSM_EnhancedPrinterSet PrinterSet();

    [return: MarshalAs(UnmanagedType.Interface)]
    IWSM_ISRClientHelper ISRClientHelper();

    [return: MarshalAs(UnmanagedType.Interface)]
    IItemManagerFactory ItemManagerFactory();

    [return: MarshalAs(UnmanagedType.Interface)]
    IAutomaticReleaser AutomaticReleaser();

    [return: MarshalAs(UnmanagedType.Interface)]
    IProductFeatures ProductFeatures();
  } // IWSM_DelphiServiceConcentrator
}
