/*
 * Declares a component-library group for COM: an item that also holds child groups, component
 * definitions, a naming scheme, a component set and a path. Groups form a tree: GetParentGroup
 * points up to an IAbstractGroup, while Groups and ComponentDefinitions lead down. For an
 * IUnknown-based interface, .NET does not place base-interface methods in the derived vtable, so
 * the inherited members are declared again here.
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
  [Guid("394F5034-725E-493B-BC2C-23150DC803F6")]
  [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IAbstractGroup: Rt_ComponentLibrary.IAbstractItem, Rt_EDMS.IGloballyIdentifiedObject, Rt_EDMS.IAbstractObject
  {
    /// <summary>
    /// These first thirteen methods repeat IAbstractItem's, in the same order and with the same
    /// signatures, so the group's vtable begins with the item's slots. Changing one list without
    /// the other misaligns every later call.
    /// </summary>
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
    Rt_EDMS.IModelChoiceList ModelChoices();

    [return: MarshalAs(UnmanagedType.Interface)]
    Rt_ComponentLibrary.IParameterList Parameters();

    [return: MarshalAs(UnmanagedType.Interface)]
    Rt_ComponentLibrary.IComponentType ComponentTypes();

    [return: MarshalAs(UnmanagedType.Interface)]
    Rt_ComponentLibrary.IParameter FindParameterByName([MarshalAs(UnmanagedType.BStr), In] string argName);

    int GetStateIndex();
    void SetStateIndex(int argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetItemNamingScheme();
    void SetItemNamingScheme([MarshalAs(UnmanagedType.BStr)] string argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    Rt_ComponentLibrary.IComponentSet GetComponentSet();
    void SetComponentSet([MarshalAs(UnmanagedType.Interface)] Rt_ComponentLibrary.IComponentSet argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    IGroupList Groups();

    [return: MarshalAs(UnmanagedType.Interface)]
    IComponentDefinitionList ComponentDefinitions();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetPath();
    /// <summary>
    /// This setter is named SetPAth, unlike GetPath, and managed callers must use that exact
    /// spelling.
    /// </summary>
    void SetPAth([MarshalAs(UnmanagedType.BStr)] string argValue);
  }
}
