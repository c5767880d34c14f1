/*
 * Declares an IUnknown-based COM interface for finding, deleting and adding items in an ActiveBOM
 * catalog. Ids and GUIDs cross as BSTR strings, and items come back as interface pointers. Member
 * order sets the vtable slots, so reordering breaks native callers.
 */
using System.Runtime.InteropServices;

namespace RT_BOM2
{
    /// <summary>
    /// The catalog of an ActiveBOM document: its items by catalog id, custom rows and alternates.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IActiveBomCatalog
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IActiveBomCatalogItem FindItem([MarshalAs(UnmanagedType.BStr)] string catalogId);
        /// <summary>
        /// The result is marshaled as a one-byte I1 rather than a four-byte Win32 BOOL.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DeleteItem([MarshalAs(UnmanagedType.BStr)] string catalogId);
        [return: MarshalAs(UnmanagedType.Interface)]
        IActiveBomCatalogItem AddCustomRow();
        /// <summary>
        /// The vault, item and revision GUIDs pass as BSTR strings, not Guid structs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IActiveBomCatalogItem AddAlternateItem([MarshalAs(UnmanagedType.BStr)] string argParentItemCatalogId, [MarshalAs(UnmanagedType.BStr)] string argVaultGuid, [MarshalAs(UnmanagedType.BStr)] string argItemGuid, [MarshalAs(UnmanagedType.BStr)] string argRevisionGuid);
    }
}
