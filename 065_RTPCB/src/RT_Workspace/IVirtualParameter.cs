/*
 * Declares a COM interface with getter and setter pairs for a virtual parameter's background
 * colour, held as an unsigned 32-bit value, and its BSTR text.
 */
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("EB9E8077-EFEC-4663-BDAA-16D8C529C038")]
    public interface IVirtualParameter
    {
        uint GetState_BackgroundColor();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Text();
        void SetState_BackgroundColor(uint argColor);
        void SetState_Text([MarshalAs(UnmanagedType.BStr)] string argText);
    }
}
