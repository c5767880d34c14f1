using System;
using System.Runtime.InteropServices;

namespace Rt_Schematic
{
    /// <summary>
    /// Rule checker of a schematic symbol library: takes its options from parameters or the user, then runs.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISch_LibraryRuleChecker
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([MarshalAs(UnmanagedType.BStr)] string argParameters);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromUser();

        void Run();
    }
}
