/*
 * COM interface exposing one TRect2D, which lets rectangles be stored in IRectList and IQuadTree.
 */
using System.Runtime.InteropServices;

namespace RT_PolyShapeUtils_Interfaces
{
    [ComVisible(true)]
    [Guid("ABB70C22-3239-4D03-AF1A-88001909AE9B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRect
    {
        TRect2D GetRect();
    };
}
