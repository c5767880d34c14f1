using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// Usage statistics a vault keeps of its item revisions.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_VaultStatistic
    {
        void SendTypedStatisticUseItemRevision([In, MarshalAs(UnmanagedType.BStr)] string argItemRevisionGUID, [In, MarshalAs(UnmanagedType.BStr)] string argType);
    }
}
