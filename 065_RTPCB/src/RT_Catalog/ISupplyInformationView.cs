/*
 * Declares a COM view of supply information. ResetState takes a status text, and SetState receives
 * a vault, item, revision and IVaultAspectSummary. Its notification handler can be read back or
 * replaced.
 */
using Rt_EDMS;
using System.Runtime.InteropServices;

namespace RT_Catalog
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("CD636B73-7535-436F-B930-C388F8C75CA2")]
    public interface ISupplyInformationView
    {
        void ResetState([In][MarshalAs(UnmanagedType.BStr)] string argStatusText);
        void SetState([MarshalAs(UnmanagedType.Interface)] IEDMS_Vault argVault, [MarshalAs(UnmanagedType.Interface)] IULB_Item argItem, [MarshalAs(UnmanagedType.Interface)] IULB_ItemRevision argRevision, [MarshalAs(UnmanagedType.Interface)] IVaultAspectSummary argAspectSummary);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISupplyInformationViewNotificationHandler GetNotificationHandler();
        void SetNotificationHandler([In][MarshalAs(UnmanagedType.Interface)] ISupplyInformationViewNotificationHandler argValue);
    }
}
