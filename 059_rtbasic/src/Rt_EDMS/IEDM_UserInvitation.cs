using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// One user invited to a shared object: the e-mail address and whether the user may edit it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDM_UserInvitation : IEDM_Object
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetEmail();
        void SetEmail([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetCanEdit();
        void SetCanEdit([MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
