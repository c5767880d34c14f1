/*
 * COM interface for an indexed list of TPoint2D values, which are passed by value rather than as
 * interface pointers.
 */
using System.Runtime.InteropServices;

namespace RT_PolyShapeUtils_Interfaces
{
    [ComVisible(true)]
    [Guid("C56E70AB-43D2-4DC9-97D3-777D5FEA5DF8")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPoint2DList
    {
        TPoint2D GetPoint(int argIndex);
        void AddPoint(TPoint2D argValue);
        int GetCount();
    };
}
