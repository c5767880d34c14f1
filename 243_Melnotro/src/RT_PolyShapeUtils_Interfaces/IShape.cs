/*
 * COM IUnknown interface for one shape built from an ordered list of IShapeEdge objects, which are
 * read, inserted and deleted by int index. It also carries a name, root and hole flags, and
 * geometry queries. Because the interface derives from IUnknown, the order of its members fixes
 * the vtable slots, so reordering or inserting members breaks callers on the other side.
 */
using System.Runtime.InteropServices;

namespace RT_PolyShapeUtils_Interfaces
{
    [ComVisible(true)]
    [Guid("3018E4A5-2D3B-41BE-9951-E75400F114E0")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IShape
    {
        int GetEdgeCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IShapeEdge GetEdge(int argI);
        [return: MarshalAs(UnmanagedType.Interface)]
        IShapeEdge CreateEdge(TShapeEdgeType argType);
        void AddEdge([MarshalAs(UnmanagedType.Interface)] IShapeEdge argEdge);
        void InsertEdge([MarshalAs(UnmanagedType.Interface)] IShapeEdge argEdge, int argBeforeIndex);
        void DeleteEdge(int argIndex);
        void ClearEdges();

        /// <summary>
        /// Strings cross the boundary as BSTRs, and bools as one-byte I1 values.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();
        void SetName([In][MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsRoot();
        void SetIsRoot([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsHole();
        void SetIsHole([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsClosed();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsClockWise();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasArcs();

        int IndexOfEdge([MarshalAs(UnmanagedType.Interface)] IShapeEdge argEdge);

        void CloseShape();
    }
}
