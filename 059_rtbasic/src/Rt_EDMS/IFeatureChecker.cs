using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The feature checker module as the host asks it: whether it reports feature use to the server,
    /// and a feature to report.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFeatureChecker
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEnabled();
        void CheckFeature([In, MarshalAs(UnmanagedType.BStr)] string argData);
    }
}
