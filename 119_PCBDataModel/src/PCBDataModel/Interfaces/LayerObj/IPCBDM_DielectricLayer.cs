/*
 * Declares the COM getter and setter slots for a dielectric layer's physical and material
 * properties, in a fixed vtable order after the IUnknown slots.
 */
using System;
using System.Runtime.InteropServices;
using PCBDataModel.Interfaces.GenericObject;
using RT_PCB;

namespace PCBDataModel.Interfaces.LayerObj;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("4B04A63A-E9A6-4581-9CCA-267AFF3F1F14")]
public interface IPCBDM_DielectricLayer : IPCBDM_Object
{
    IntPtr UID();
    int GetProperty_DielectricHeight();
    void SetProperty_DielectricHeight(int argValue);
    [return: MarshalAs(UnmanagedType.BStr)] string GetProperty_DielectricMaterial();
    void SetProperty_DielectricMaterial([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    TDielectricType GetProperty_DielectricType();
    void SetProperty_DielectricType(TDielectricType argValue);
    /// <summary>
    /// The constant and loss tangent cross as 32-bit floats, while the height is a plain int.
    /// </summary>
    float GetProperty_DielectricConstant();
    void SetProperty_DielectricConstant(float argValue);
    float GetProperty_DielectricLossTangent();
    void SetProperty_DielectricLossTangent(float argValue);
    /// <summary>
    /// Here the setter comes before the getter, the reverse of the pairs above; since slots follow
    /// declaration order, that order has to stay as it is.
    /// </summary>
    void SetProperty_IsStiffener([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_IsStiffener();
}
