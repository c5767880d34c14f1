using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// The place of a graphical object: its location and its own bounding rectangle.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBasicGraphicalObject
    {
        rt_basic.TLocation GetState_Location();
        Basic.TCoordRect GetState_OwnBoundingRectangle();
    }
}
