using System.Runtime.InteropServices;

namespace RT_MBA2.SDK
{
    /// <summary>
    /// A multi-board assembly document's 3D view as the SDK sees it: its whole state as text, and
    /// a screenshot.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMBA2_SDK_DocumentView
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFullViewState();

        void SetFullViewState([MarshalAs(UnmanagedType.BStr)] string argState);

        void SaveScreenshot([MarshalAs(UnmanagedType.BStr)] string argFileName);
    }
}
