/*
 * Declares the COM interface of a host-held set of triangle strips: ITris entries by index,
 * adding, removing and merging sets, copying, transforming with a TMatrix2D and exposing a
 * pointer-sized handle through GPCData.
 */
using System.Runtime.InteropServices;
using Melnotro.Pcb.Common;
using static Melnotro.Pcb.Common.RT_Geometry;

namespace PolygonClipper_intf
{
    /// <summary>
    /// The host's set of triangle strips (a polygon's tessellation).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITristrips
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        ITris GetTris(int Index);
        void SetTris(int Index, [MarshalAs(UnmanagedType.Interface)] ITris Value);
        void AddTris([MarshalAs(UnmanagedType.Interface)] ITris Value);
        /// <summary>
        /// RemoveTris takes the entry itself, not an index, unlike GetTris and SetTris.
        /// </summary>
        void RemoveTris([MarshalAs(UnmanagedType.Interface)] ITris Value);
        int Count();
        void AddTristrips([MarshalAs(UnmanagedType.Interface)] ITristrips Tristrips);
        [return: MarshalAs(UnmanagedType.Interface)]
        ITristrips Replicate();
        void Transform(TMatrix2D m);
        nint GPCData();
    }
}
