using System.Runtime.InteropServices;
using Rt_EDMS;

namespace Rt_EDesignData
{
    /// <summary>
    /// The design data server's item actions of the vault aspect (IEDesignData_VaultAspectItemsPopup)
    /// and the making of a new item of a content type in a vault folder, opened for editing.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDesignData_VaultAspectItemsPopup2 : IEDesignData_VaultAspectItemsPopup
    {
        void CreateAndEditItem([In, MarshalAs(UnmanagedType.Interface)] IEDMS_Vault argVault, [In, MarshalAs(UnmanagedType.Interface)] IULB_Folder argFolder, [In, MarshalAs(UnmanagedType.BStr)] string argContentTypeGUID, [In, MarshalAs(UnmanagedType.IUnknown)] object argData);
    }
}
