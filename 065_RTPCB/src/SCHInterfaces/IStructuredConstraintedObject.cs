using System.Runtime.InteropServices;
using rt_basic;

namespace SCHInterfaces
{
    /// <summary>
    /// An object made of vertices (a wire as its editing sees it): the vertices, read and set by index
    /// up to their count.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IStructuredConstraintedObject
    {
        int GetState_VerticesCount();
        TLocation GetState_Vertex(int index);
        void SetState_Vertex(int index, TLocation location);
    }
}
