/*
 * Describes one dash pattern: an int id, which is the type
 * IDrawingDocumentStyles.RemoveDashPattern takes, plus a system flag, an editable BSTR name and
 * the pattern as an array of doubles.
 */
using System.Runtime.InteropServices;

namespace Rt_SystemDesign
{
    [Guid("DD97B6E6-3881-441A-9DF4-7AEBA51F6A8D")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDrawingDocumentDashPattern
    {
        int GetId();

        bool GetIsSystem();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();

        void SetName([MarshalAs(UnmanagedType.BStr)] string name);

        System.Double[] GetPattern();

        void SetPattern(System.Double[] pattern);
    }
}
