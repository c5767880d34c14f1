/*
 * COM interface for a quad tree over rectangles. Rebuild takes an IRectList plus a per-quad object
 * limit, and GetObjectsInRect returns the hits as another IRectList.
 */
using System.Runtime.InteropServices;


namespace RT_PolyShapeUtils_Interfaces
{
    [ComVisible(true)]
    [Guid("EC2096ED-BE0F-492C-917E-80E50819C161")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IQuadTree
    {
        void Rebuild(
            [MarshalAs(UnmanagedType.Interface)] IRectList argObjects, int argMaxObjectsInQuad);
        void Clear();
        [return: MarshalAs(UnmanagedType.Interface)]
        IRectList GetObjectsInRect(TRect2D argInsideRect);
    };
}
