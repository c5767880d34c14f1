using System;
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Notifies that a point of a polygon is being edited: the polygon, its phantom, the vertex and the direction.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEditPolygonPointNotification : IEditObjectNotification, IAssistantNotification
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsReversed();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPolygon GetState_OriginalPolygon();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPolygon GetState_PolygonPhantom();
        int GetState_VertexIndex();
    }
}
