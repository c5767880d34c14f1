/*
 * Declares a COM contract holding one layer pair: a BSTR layer-stack ID and two TV7_Layer values,
 * each with a getter and a setter.
 */
using System;

using System.Runtime.InteropServices;
using Basic;

using PCBDataModel.Interfaces.GenericObject;
using PCBDataModel.Interfaces.SafeGenericList;
using PCBDataModel.Interfaces.SafeChangedList;

namespace PCBDataModel.Interfaces.LayerObj;

/// <summary>
/// It derives from no interface but IUnknown, so unlike the other interfaces here it has no UID
/// slot.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("249CEDCE-7903-424B-8ABF-810CE73F8894")]
public interface IPCBDM_MechanicalLayerPair
{
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_LayerStackID();
    void SetProperty_LayerStackID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    TV7_Layer GetProperty_Layer1();
    TV7_Layer GetProperty_Layer2();
    void SetProperty_Layer1([In] TV7_Layer argValue);
    void SetProperty_Layer2([In] TV7_Layer argValue);
}
