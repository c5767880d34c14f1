using System.Runtime.InteropServices;

namespace DXP
{
    /// <summary>
    /// The state of a comparison of local documents with a revision.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDXPLocalComparisonResult
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsDone();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsSuccess();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetErrorMessage();

        /// <summary>Stops the comparison if it still runs.</summary>
        void Terminate();
    }
}
