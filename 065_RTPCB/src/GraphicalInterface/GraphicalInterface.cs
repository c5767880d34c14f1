/*
 * Declares IUnknown-based COM interfaces for on-screen graphical objects. A single adapted object
 * has layer, visibility, HUD and bounding-box access. A group variant adds clearing, adding arcs,
 * lines, polygons and other shapes, and positioning. A view state carries an active Z and a
 * board-flip flag. Booleans cross as one byte, and each vtable follows its declaration order.
 */
using System;
using System.Runtime.InteropServices;
using Basic;
using RT_PCB;

namespace GraphicalInterface;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("8C6D6D8B-068C-413C-B776-588D7BD16108")]
public interface IAdapter_GraphicalObject
{
    void DestroyAdaptedObject();

    void Invalidate();

    TV7_Layer GetLayer();

    void SetLayer([In] TV7_Layer argLayer);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetVisible();

    void SetVisible([In] [MarshalAs(UnmanagedType.I1)] bool argVisible);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetTopHUDElements();

    void SetTopHUDElements([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetShowOnlyWithCurrentLayer();

    void SetShowOnlyWithCurrentLayer([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// The bounding box comes back through four out ints rather than a struct, so all four values
    /// arrive in one call.
    /// </summary>
    void GetBBox(out int argLx, out int argLy, out int argHx, out int argHy);
}

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("9B61DFB4-C5D9-4778-8491-E42FF8E5D2F5")]
public interface IAdapter_GraphicalObject_Group : IAdapter_GraphicalObject
{
    /// <summary>
    /// COM interop does not carry interface inheritance into the vtable, so the base members are
    /// redeclared with new, in the base order, ahead of the group's own methods. Removing or
    /// reordering them would shift Clear and every later slot.
    /// </summary>
    new void DestroyAdaptedObject();

    new void Invalidate();

    new TV7_Layer GetLayer();

    new void SetLayer([In] TV7_Layer argLayer);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetVisible();

    new void SetVisible([In] [MarshalAs(UnmanagedType.I1)] bool argVisible);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetTopHUDElements();

    new void SetTopHUDElements([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetShowOnlyWithCurrentLayer();

    new void SetShowOnlyWithCurrentLayer([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

    new void GetBBox(out int argLx, out int argLy, out int argHx, out int argHy);

    void Clear();

    void AddArc(TCoordPoint argCenter, int argRadius, int argWidth, double argAngleRad1, double argAngleRad2, uint argColor, TMaterialHatchStyle argHatch);

    void AddLine(TCoordPoint argFrom, TCoordPoint argAt, int argWidth, uint argColor, TMaterialHatchStyle argHatch);

    void AddPolygon([In] [MarshalAs(UnmanagedType.Interface)] IPCB_GeometricPolygon argPoly, uint argColor, TMaterialHatchStyle argHatch);

    void AddUni(double argX, double argY, double argDirX, double argDirY, double argSizeX, double argSizeY, double argRadius, uint argColor, TMaterialHatchStyle argHatch);

    void SetPos(int argX, int argY);

    int GetX();

    int GetY();
}

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("B9E59972-A9E1-4785-9970-E03F22C8BBEC")]
public interface IConsiderPrimitiveFunctor
{
    void DoNotUse_PrimitivePassed_0();
}

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("1A0E7DA5-6B2C-464C-92A4-29372B4F78CB")]
public interface IDXGraphicalViewState
{
    IntPtr I_ObjectAddress();

    /// <summary>
    /// The result comes back as a bare object, so the caller must cast it to the interface it
    /// expects. SetLayerDrawingOrder_2D likewise accepts any object marshalled as an interface
    /// pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    object IReplicate();

    void Free_InterfacedObjectNoRef();

    void SetLayerDrawingOrder_2D([MarshalAs(UnmanagedType.Interface)] object argDxState);

    double GetState_ActiveZ();

    void SetState_ActiveZ([In] double argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_BoardFlipped();

    void SetState_BoardFlipped([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
}
