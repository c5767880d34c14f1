/*
 * COM interface for an indexed list of IRect pointers, with GetBounds returning a single TRect2D.
 * It is both the input and the output type of IQuadTree.
 */
using System.Runtime.InteropServices;


namespace RT_PolyShapeUtils_Interfaces
{
    [ComVisible(true)]
    [Guid("153731E1-E489-4340-910C-9564F4DC5871")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRectList
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IRect GetRect(int argIndex);
        void AddRect([MarshalAs(UnmanagedType.Interface)] IRect argValue);
        int GetCount();
        TRect2D GetBounds();
    };
}
