/*
 * IUnknown-based COM contract for a line-oriented text view. Lines are added, read and replaced by
 * index, the whole text can be read or cleared, and positions are addressed by character number
 * for scrolling and highlighting.
 */
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    [Guid("1B515343-C77D-4318-A93F-429C6B71670A"), ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOutputView
    {
        void ScrollToChar(int argCharNum);

        void HighlightCharLine(int argCharNum);

        void Clear();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleAllocated();

        int Count();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetText();

        int Add([In][MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLine(int argIndex);

        void SetLine(int argIndex, [In][MarshalAs(UnmanagedType.BStr)] string argValue);

        void UpdateWindow();
    }
}
