/*
 * COM interface for a line edge that adds nothing to IShapeEdge. It redeclares the base members
 * with new, in the same order, because COM interop builds the derived vtable only from the
 * interface's own declarations.
 */
using System.Runtime.InteropServices;


namespace RT_PolyShapeUtils_Interfaces
{
    [ComVisible(true)]
    [Guid("85AEBB4D-ACF7-4A5E-9FFA-D651B00CFBEF")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IShapeLineEdge : IShapeEdge
    {
        new TPoint2D GetStartPoint();
        new TPoint2D GetEndPoint();
        new TShapeEdgeType GetEdgeType();
        new int GetTag();

        new void SetStartPoint(TPoint2D argValue);
        new void SetEndPoint(TPoint2D argValue);
        new void SetTag(int argValue);
    };
}
