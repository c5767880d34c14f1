/*
 * Locking calls keyed by a pointer-sized handle: lock, try-lock, unlock and a timed wait, plus
 * named integer shared variables that are read, written and freed per handle. GLock and GUnlock
 * form a separate pair that takes no handle.
 */
using System;
using System.Runtime.InteropServices;

namespace DatamodelCompatibility_intf
{
    [Guid("B3E95B8C-C37B-4CE4-B721-CD84C6EDB602")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILockHelper
    {
        nint Lock([In] nint argSelf);

        [return: MarshalAs(UnmanagedType.I1)]
        bool TryLock([In] nint argSelf);
        nint Unlock([In] nint argSelf);
        nint Wait([In] nint argSelf, uint argTimeOut);
        int GetSharedVariable([In] nint argSelf, [In, MarshalAs(UnmanagedType.BStr)] string argName);
        int SetSharedVariable([In] nint argSelf, [In, MarshalAs(UnmanagedType.BStr)] string argName, int argValue);
        void FreeSharedVariables([In] nint argSelf);
        void GLock();
        void GUnlock();
    }
}
