using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// Preferences of the managed projects service.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_ManagedProjectsServicePreferences
    {
        /// <summary>The local folder the user keeps the managed project's working copy in; false when none is recorded.</summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetManagedProjectLocalPath([In, MarshalAs(UnmanagedType.BStr)] string argUserGUID, [In, MarshalAs(UnmanagedType.BStr)] string argProjectGUID, [MarshalAs(UnmanagedType.BStr)] out string argPath);
        /// <summary>Keeps where the user's working copy of the managed project is.</summary>
        void SetManagedProjectLocalPath([In, MarshalAs(UnmanagedType.BStr)] string argUserGUID, [In, MarshalAs(UnmanagedType.BStr)] string argProjectGUID, [In, MarshalAs(UnmanagedType.BStr)] string argLocalPath);
    }
}
