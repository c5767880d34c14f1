/*
 * Declares a component definition for COM: an item with identifiers for itself, its revision and
 * its source. It also holds a current and an original list of part-choice data, each with a flag
 * beside it. Like the other IUnknown-based interfaces here, it declares IAbstractItem's methods
 * again at the top, by the same names and in the same order, because .NET gives a derived
 * interface no slots for its base's members. IAbstractGroup.ComponentDefinitions returns a list of
 * these, and IComponentDuplicateSearchService checks one against a vault.
 */
using System;
using System.Runtime.InteropServices;


using Melnotro.DXP.DelphiInterop;
using Melnotro.DXP.DelphiInterop.DIOPascal;
using Melnotro.DXP.DelphiInterop.DIOVCL;
using Melnotro.DXP.DelphiInterop.DIOGraphics;
using Melnotro.DXP.DelphiInterop.DIOInternalTypes;
using Melnotro.DXP.DelphiInterop.DIOVCLSupport;
using Melnotro.DXP.DelphiInterop.DIORTSupport;
using Melnotro.DXP.DelphiInterop.DIOSystem;
using Rt_EDMS;

namespace Rt_ComponentLibrary
{
  [Guid("56CB770D-C682-4B30-B9E5-B2F9C438D6D2")]
  [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IComponentDefinition: Rt_ComponentLibrary.IAbstractItem, Rt_EDMS.IGloballyIdentifiedObject, Rt_EDMS.IAbstractObject
  {
    IntPtr I_ObjectAddress();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetGUID();
    void SetGUID([MarshalAs(UnmanagedType.BStr)] string argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetID();
    void SetID([MarshalAs(UnmanagedType.BStr)] string argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    Rt_ComponentLibrary.IAbstractGroup GetParentGroup();
    void SetParentGroup([MarshalAs(UnmanagedType.Interface)] Rt_ComponentLibrary.IAbstractGroup argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    Rt_ComponentLibrary.IModelChoiceList ModelChoices();

    [return: MarshalAs(UnmanagedType.Interface)]
    Rt_ComponentLibrary.IParameterList Parameters();

    [return: MarshalAs(UnmanagedType.Interface)]
    Rt_ComponentLibrary.IComponentType ComponentTypes();

    [return: MarshalAs(UnmanagedType.Interface)]
    Rt_ComponentLibrary.IParameter FindParameterByName([MarshalAs(UnmanagedType.BStr), In] string argName);

    int GetStateIndex();
    void SetStateIndex(int argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetItemHRID();
    void SetItemHRID([MarshalAs(UnmanagedType.BStr)] string argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetRevisionId();
    void SetRevisionId([MarshalAs(UnmanagedType.BStr)] string argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetRevisionGUID();
    void SetRevisionGUID([MarshalAs(UnmanagedType.BStr)] string argValue);

    /// <summary>
    /// IAbstractGroup has a setter for the naming scheme, but a definition exposes only the getter;
    /// GetFolderGUID below is read-only too.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetItemNamingScheme();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPartChoiceListChoice GetPartChoiceListChoice();
    void SetPartChoiceListChoice([MarshalAs(UnmanagedType.Interface)] Rt_ComponentLibrary.IPartChoiceListChoice argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetFolderGUID();

    /// <summary>
    /// The current part-choice data, held as a list separate from GetOriginalPartChoiceDatas, so
    /// both can be read side by side.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPartChoiceDataList GetPartChoiceDatas();
    void SetPartChoiceDatas([MarshalAs(UnmanagedType.Interface)] Rt_ComponentLibrary.IPartChoiceDataList argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetPartChoiceListChanged();
    void SetPartChoiceListChanged([MarshalAs(UnmanagedType.I1)] bool argValue);

    void SetDefaultValueFromTemplate();

    Rt_EDMS.TReservationStatus GetReservationResult();
    void SetReservationResult(Rt_EDMS.TReservationStatus argValue);

    /// <summary>
    /// The original part-choice data sits in a second list with its own loaded flag, kept apart
    /// from the current list and its changed flag.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPartChoiceDataList GetOriginalPartChoiceDatas();
    void SetOriginalPartChoiceDatas([MarshalAs(UnmanagedType.Interface)] Rt_ComponentLibrary.IPartChoiceDataList argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetOriginalPartChoiceListLoaded();
    void SetOriginalPartChoiceListLoaded([MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetCanChangePartChoices();
    void SetCanChangePartChoices([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Three GUID strings name the source vault, item and revision. Each setter takes an [In] BSTR,
    /// so the string goes in and nothing is copied back.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetSourceVaultGUID();
    void SetSourceVaultGUID([MarshalAs(UnmanagedType.BStr), In] string argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetSourceItemGUID();
    void SetSourceItemGUID([MarshalAs(UnmanagedType.BStr), In] string argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetSourceRevisionGUID();
    void SetSourceRevisionGUID([MarshalAs(UnmanagedType.BStr), In] string argValue);

    /// <summary>
    /// Passes both the old and the new rank along with the part-choice data; for example, (data, 2,
    /// 1) when an entry moves from rank 2 to rank 1. The callee therefore does not need to remember
    /// the earlier rank.
    /// </summary>
    void PartChoiceRankChanged([MarshalAs(UnmanagedType.Interface), In] Rt_ComponentLibrary.IPartChoiceData argPartChoiceData, int argOldValue, int argNewValue);
  }
}
