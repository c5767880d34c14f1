/*
 * Declares one COM-visible interface that unmanaged callers use for part searching and
 * supplier-link editing. Its methods take keyword or search strings, GUID strings, schematic
 * objects or an interface list, and they return supply-chain collections, selected parts or a
 * success flag. The declared members are the whole contract, and callers bind to them by slot
 * position, so their order here is their order in the vtable.
 */
namespace RT_PartSearch
{
    /// <summary>
    /// The Guid fixes the identity that callers query for. InterfaceIsIUnknown gives a vtable with
    /// no IDispatch slots, so inserting, removing or reordering members shifts every later slot and
    /// breaks compiled callers.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("8B37C597-98BF-421C-91DD-FC05182F79F2")]
    public interface IPartSearchManager
    {
        /// <summary>
        /// Interface marshaling hands back a COM interface pointer rather than a variant, and the
        /// caller releases it as usual.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_SupplyChain.ISupplierPartsCollection BrowseSupplierLinks([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argSuggestedKeywords);
        /// <summary>
        /// I1 marshals the bool as a single byte. Without it the default is the four-byte Win32
        /// BOOL, which would not match a one-byte native return.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool EditSupplierLinks([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rt_Schematic.ISch_Component argSchComponent);
        /// <summary>
        /// The [In] attribute marshals the owner object one way only, from caller to callee.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool EditSupplierLinksGeneric([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Rt_Schematic.ISupplierLinksOwner argSchObject);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_SupplyChain.IManufacturerPart SelectPart();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool CreateOrEditPcl([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argVaultGuid, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argItemGuid, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argRevisionGuid, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argParameters);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_SupplyChain.IManufacturerPartsCollection GetSelectedParts();
        /// <summary>
        /// The out BSTR is allocated on the native side. The marshaler turns it into a managed
        /// string and frees the native copy, so the caller never frees it.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool EditSupplierLinksDB([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argParametersIn, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string argParametersOut);
        /// <summary>
        /// This method and the next take the same list type of schematic components and answer for
        /// the whole list in one call instead of one call per component.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_SupplyChain.IComponentSupplierPartsDictionary BatchGetSupplierLinksForManagedComponents([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argSchComponents);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_SupplyChain.IComponentManufacturerPartsDictionary BatchGetManufacturerPartsForManagedComponents([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argSchComponents);
        /// <summary>
        /// Search and the acquire method below return nothing. A failing HRESULT reaches managed
        /// callers as an exception because no member uses PreserveSig.
        /// </summary>
        void Search([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argSearchString);
        void AcquireComponentFromContentVault([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argVaultGuid, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argItemGuid, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argRevisionGuid);
    }
}
