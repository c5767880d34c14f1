/*
 * Declares a document's COM contract: its name as a BSTR, its chart collection as an untyped
 * interface, and two notification calls, one for zoom, pan or resize changes and one for a change
 * of the cursor with the given index.
 */
using BasicTypes;
using Rt_SimView;
using rt_basic;
using RT_VCLCallerInterface;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SDFInterfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("796FE572-EA10-42CF-8241-3768B1934DEC")]
    public interface ISDFDocument
    {
        // Functions
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_DocumentName();
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetProperty_ChartCollection();
        void OnChangeZoomPanResize();
        void OnCursorChange(int argIndex);
    }
}
