/*
 * Declares two COM interfaces over vault items. The first updates a summary text and shows an
 * item's properties or full details for a given vault, item and revision. The second receives
 * calls before and after items are deleted.
 */
using Rt_EDMS;
using System.Runtime.InteropServices;

namespace RT_Catalog
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("9CBA807B-F2EF-467D-B67C-38B65B0854E2")]
    public interface IVaultAspectSummary
    {
        void UpdateSummary([MarshalAs(UnmanagedType.BStr)] string argSummary);
        void ShowItemProperties([MarshalAs(UnmanagedType.Interface)] IEDMS_Vault argVault, [MarshalAs(UnmanagedType.Interface)] IULB_Item argItem, [MarshalAs(UnmanagedType.Interface)] IULB_ItemRevision argRevision);
        void ShowFullItemDetails([MarshalAs(UnmanagedType.Interface)] IEDMS_Vault argVault, [MarshalAs(UnmanagedType.Interface)] IULB_Item argItem, [MarshalAs(UnmanagedType.Interface)] IULB_ItemRevision argRevision);
    }
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("CAE11AC9-D4F7-4CE5-BAB5-D12AF8A1AA62")]
    public interface IVaultItemDeleteNotificationHandler
    {
        /// <summary>
        /// Both callbacks take the vault and a single BSTR of item GUIDs rather than an array.
        /// </summary>
        void OnBeforeItemDelete(
          [In][MarshalAs(UnmanagedType.Interface)] IEDMS_Vault argVault,
          [In][MarshalAs(UnmanagedType.BStr)] string argItemGUIDs);
        void OnAfterItemDelete(
          [In][MarshalAs(UnmanagedType.Interface)] IEDMS_Vault argVault,
          [In][MarshalAs(UnmanagedType.BStr)] string argItemGUIDs);
    }
}
