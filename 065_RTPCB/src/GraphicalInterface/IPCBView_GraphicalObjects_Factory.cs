using System.Runtime.InteropServices;

namespace GraphicalInterface;

/// <summary>
/// A PCB view that makes graphical objects drawn over the board (a group of them per layer).
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCBView_GraphicalObjects_Factory
{
    [return: MarshalAs(UnmanagedType.Interface)]
    IAdapter_GraphicalObject_Group Create_GraphicalObject_Group();
}
