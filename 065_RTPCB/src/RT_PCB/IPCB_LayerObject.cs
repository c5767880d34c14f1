using System.Runtime.InteropServices;
using Basic;

namespace RT_PCB;

//;IPCB_LayerObject

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("F23AB027-2E1D-49C3-BFC6-8FBA03944656")]
public interface IPCB_LayerObject
{
    /// <summary>
    /// Base layer contract; derived layer interfaces redeclare these members in this exact order to
    /// keep their vtable slots aligned.
    /// </summary>
    nint I_ObjectAddress();
    string GetState_LayerName();
    /// <summary>
    /// The attribute applies to the return value of the method after the blank line.
    /// </summary>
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

    // Another SDK version's members, which the PDN analyzer's report (271) reads from a board's layer:
    // its kind's id and its thickness (copper or dielectric) in internal units.
    TV7_TypeId V7_TypeId { get; }
    int Thickness { get; }
};

/// <summary>The id of a layer's kind (a GUID's text), as the layer stack manager's layer types name them.</summary>
public struct TV7_TypeId
{
    public string Internal_V7_LayerKindId;
}
