using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// A user of a document: name, e-mail, action, picture file, colour and the OLE date of the
    /// last update (0 when unknown).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_InUseUserState
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFullName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetEmail();
        TEDMS_InUseUserAction GetAction();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProfilePicture();
        int GetColor();
        double GetLastUpdatedAt();
    }
}
