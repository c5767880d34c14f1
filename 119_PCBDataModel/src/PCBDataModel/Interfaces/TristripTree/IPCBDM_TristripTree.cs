using RT_PolygonClipper;
using PCBDataModel.Interfaces.SafeGenericList;
using System.Runtime.InteropServices;
namespace PCBDataModel.Interfaces.TristripTree
{
    /// <summary>
    ///  Stores tristrip triangles for fast region checking. Works only on tristrip pcb polygons without holes! The tristrip is triangulated in a quad tree, so each quad boundary contains a single open/close mandatory (we also open/close all contours of the tristrip which helps with agglomeration of spurious triangles). Each subtriangle has it's structure extern_boundary / intern_hole.
    /// </summary>
    [Guid("66062EE1-BC74-42CE-8A2A-7007420F5890")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBDM_TristripTree
    {
        /// <summary>
        ///  Clear internal representation.
        /// </summary>
        void Clear();
        /// <summary>
        /// Replaces the stored triangles; the tristrip must have no holes, as the interface summary
        /// requires.
        /// </summary>
        void SetTristrip(Tgpc_tristrip argTristrip);

        /// <summary>
        ///  Returns a geometry list where each element is a triangle. List runtime type is GpcTristripTriangle.
        /// </summary>
        /// <remarks>
        ///  Returned list contains only actual triangles, not wires as polygons contain in their area.
        /// </remarks>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_SafeGenericListAdapter GetTriangleListInArea(int argx1, int argy1, int argx2, int argy2);
    }
}
