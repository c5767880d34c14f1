/*
 * The base shape of a component-library item for COM: GUID and ID strings, a parent group, model
 * choices, parameters, component types, lookup of a parameter by name and a state index.
 * IAbstractGroup and IComponentDefinition extend it and declare these same methods first.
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
  [Guid("E1943227-2CEC-4F89-96CA-DC2B767ABB64")]
  [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IAbstractItem: Rt_EDMS.IGloballyIdentifiedObject, Rt_EDMS.IAbstractObject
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
    /// <summary>
    /// The parent is an IAbstractGroup, which links each item into the group tree that
    /// IAbstractGroup.Groups and ComponentDefinitions walk downward.
    /// </summary>
    void SetParentGroup([MarshalAs(UnmanagedType.Interface)] Rt_ComponentLibrary.IAbstractGroup argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    Rt_EDMS.IModelChoiceList ModelChoices();

    [return: MarshalAs(UnmanagedType.Interface)]
    Rt_ComponentLibrary.IParameterList Parameters();

    [return: MarshalAs(UnmanagedType.Interface)]
    Rt_ComponentLibrary.IComponentType ComponentTypes();

    /// <summary>
    /// The name crosses as an [In] BSTR, so the marshaller copies nothing back from the native
    /// side; the result is an IParameter interface pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Rt_ComponentLibrary.IParameter FindParameterByName([MarshalAs(UnmanagedType.BStr), In] string argName);

    int GetStateIndex();
    void SetStateIndex(int argValue);
  }
}
