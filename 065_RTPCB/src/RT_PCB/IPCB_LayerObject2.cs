/*
 * Declares two COM interfaces. IPCB_LayerObject2 repeats the leading members of IPCB_LayerObject
 * and adds a string id with SetID, a single-layer-mode display flag, and a CopyTo that takes
 * another layer object. IPCB_LayerListIterator repeats every member of IPCB_LayerIterator and
 * appends three DoNotUse_ members. Both are IUnknown-based, so the repeated lists fix the native
 * slot order.
 */
using System.Runtime.InteropServices;
using Basic;

namespace RT_PCB;

//;IPCB_LayerObject2

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("EFE3399C-91A1-4F1E-8BD2-4FDDE914D243")]
public interface IPCB_LayerObject2 : IPCB_LayerObject
{
    nint I_ObjectAddress();
    string GetState_LayerName();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_UsedByPrims();
    void SetState_LayerName(string argName);
    void SetState_UsedByPrims([MarshalAs(UnmanagedType.I1)] bool argValue);
    TV7_Layer V7_LayerID();
    TV6_Layer V6_LayerID();
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LayerStackBase LayerStack();
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsInLayerStack();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_LayerDisplayName(TLayerNameDisplayMode argValue);

    /// <summary>
    /// IPCB_LayerObject's V7_TypeId and Thickness properties are not repeated above, so Id directly
    /// follows GetState_LayerDisplayName in this interface's slot order.
    /// </summary>
    string Id();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_DisplayInSingleLayerMode();
    void SetState_DisplayInSingleLayerMode([MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetID([In] string argValue);
    void CopyTo([In][MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject argLayerObject);
}

//;IPCB_LayerListIterator
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("991E38D3-41E7-4863-AA41-1E3B7E361ABE")]
public interface IPCB_LayerListIterator : IPCB_LayerIterator
{
    [return: MarshalAs(UnmanagedType.I1)]
    bool First();
    void SetBeforeFirst();
    [return: MarshalAs(UnmanagedType.I1)]
    bool Next();
    TV7_Layer Layer();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LayerIterator AddFilter_SignalLayers();
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LayerIterator AddFilter_ElectricalLayers();
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LayerIterator AddFilter_InternalPlaneLayers();
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LayerIterator AddFilter_MechanicalLayers();
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LayerIterator AddFilter_MiscLayers();
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LayerIterator AddFilter_LayerSet(
       [MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayerSet);

    void DoNotUse_AddFilter_LayerSet_10();
    /// <summary>
    /// These DoNotUse_ members still take slots after the inherited list, so any member added to
    /// this interface must go after them.
    /// </summary>
    void DoNotUse_GetForward_0();
    void DoNotUse_SetForward_1();
    void DoNotUse_GetIndex_2();
};
