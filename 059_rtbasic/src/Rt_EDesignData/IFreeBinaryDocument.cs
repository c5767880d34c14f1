using System.Runtime.InteropServices;
using rt_basic;

namespace Rt_EDesignData
{
    /// <summary>
    /// The host's view of a document kept as a plain file that is linked to a vault item: the
    /// vault, item and revision it stands for, and the items it holds.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFreeBinaryDocument
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetVaultGUID();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetItemGUID();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetRevisionGUID();

        void GetItems([MarshalAs(UnmanagedType.Interface), In] IInterfaceList argItems);

        void SetVaultGUID([MarshalAs(UnmanagedType.BStr), In] string argVaultGUID);

        void SetItemGUID([MarshalAs(UnmanagedType.BStr), In] string argItemGUID);

        void SetRevisionGUID([MarshalAs(UnmanagedType.BStr), In] string argRevisionGUID);

        void SetItems([MarshalAs(UnmanagedType.Interface), In] IInterfaceList argItems);
    }
}
