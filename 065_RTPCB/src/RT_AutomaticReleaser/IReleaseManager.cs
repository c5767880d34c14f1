using System.Runtime.InteropServices;

namespace RT_AutomaticReleaser
{
    /// <summary>
    /// Host interface IReleaseManager: the project releaser, which takes the outputers' messages
    /// while a release runs.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IReleaseManager
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsReleaseRunning();
        void Log_OutputerMessage([MarshalAs(UnmanagedType.BStr)] string argMessage);
    }
}
