/*
 * Declares COM-visible interfaces, each with a fixed GUID and derived only from IUnknown, so
 * native code reaches their methods through vtable slots in declaration order. ISupplyChainServer
 * hands out an ISupplyChainManager, which exposes part providers by GUID string, by index or
 * through GetMelreRen. ISupplierPartsCollection pairs a count with indexed access to ISupplierPart
 * objects. ISupplyChainSupplierLinkDocument pairs each Add or Import action with a GetState_
 * method that takes the same kind of item set and reports enabled, checked, visible and caption
 * through ref parameters.
 */
using System.Runtime.InteropServices;

namespace RT_SupplyChain
{
    #region ISupplierPartsCollection interface definition

    /// <summary>
    /// With InterfaceIsIUnknown the member order fixes each vtable slot, so reordering, inserting
    /// or removing a member, or changing this GUID, breaks callers built against the current
    /// layout.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("CD2C5483-10D4-414C-9B33-73F2161234C5")]
    public interface ISupplierPartsCollection
    {
        #region  methods 
        /// <summary>
        /// MarshalAs Interface makes the return a COM interface pointer, which the runtime wraps in
        /// a managed object for the caller.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISupplierPart GetSupplierPart(int argi);

        int GetCount();
        #endregion
    }


    #endregion

    #region ISupplyChainManager interface definition

    /// <summary>
    /// Providers can be reached by GUID string, by index bounded by GetPartProvidersCount, or
    /// through the dedicated Melnotro accessor.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("FDAC1FB9-8BAC-4FF0-B90E-0EEFF1978F09")]
    public interface ISupplyChainManager
    {
        #region methods
        /// <summary>
        /// The GUID string is marshaled as a BSTR and marked In, so it travels to the callee only
        /// and is not copied back.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPartProvider GetPartProviderByGUID([In, MarshalAs(UnmanagedType.BStr)] string argGUID);

        int GetPartProvidersCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPartProvider GetPartProvider(int argIndex);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPartProvider GetMelreRen();

        /// <summary>
        /// COM interop treats interface methods as HRESULT-returning by default, so a failure code
        /// from the implementation surfaces here as an exception rather than as a return value.
        /// </summary>
        void SavePreferences();

        #endregion
    }
    #endregion

    #region ISupplyChainServer

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("C91B3E3D-C842-42F4-84FF-6B1085FCD46D")]
    public interface ISupplyChainServer
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        ISupplyChainManager GetSupplyChainManager();
    }
    #endregion

    #region ISupplyChainSupplierLinkDocument interface definition

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("1D152565-B058-4804-8E6A-1608AB18D07E")]
    public interface ISupplyChainSupplierLinkDocument
    {
        /// <summary>
        /// UnmanagedType.Bool marshals each flag as a four-byte Win32 BOOL, and ref lets the callee
        /// read the incoming values and overwrite them; the caption travels as a BSTR in both
        /// directions.
        /// </summary>
        void GetState_AddSupplierLinks(
														[MarshalAs(UnmanagedType.Interface)] IDragDropSupplierParts argItems,
														[MarshalAs(UnmanagedType.Bool)] ref bool argEnabled,
														[MarshalAs(UnmanagedType.Bool)] ref bool argChecked,
														[MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
														[MarshalAs(UnmanagedType.BStr)] ref string argCaption);

        void GetState_AddSupplierLinksAndParameters(
														[MarshalAs(UnmanagedType.Interface)] IDragDropSupplierParts argItems,
														[MarshalAs(UnmanagedType.Bool)] ref bool argEnabled,
														[MarshalAs(UnmanagedType.Bool)] ref bool argChecked,
														[MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
														[MarshalAs(UnmanagedType.BStr)] ref string argCaption);

        void GetState_ImportSupplierSourceRelationships(
														[MarshalAs(UnmanagedType.Interface)] IDragDropSupplierParts argItems,
														[MarshalAs(UnmanagedType.Bool)] ref bool argEnabled,
														[MarshalAs(UnmanagedType.Bool)] ref bool argChecked,
														[MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
														[MarshalAs(UnmanagedType.BStr)] ref string argCaption
														);

        /// <summary>
        /// Action counterpart of GetState_AddSupplierLinks, taking the same item set; this and the
        /// next two are declared in the same order as their GetState_ methods.
        /// </summary>
        void AddSupplierLinks([MarshalAs(UnmanagedType.Interface)] IDragDropSupplierParts argItems);
        void AddSupplierLinksAndParameters([MarshalAs(UnmanagedType.Interface)] IDragDropSupplierParts argItems);
        void ImportSupplierSourceRelationships([MarshalAs(UnmanagedType.Interface)] IDragDropSupplierParts argItems);

        #region methods
        /// <summary>
        /// The parameter and data sheet variants take item sets typed from RT_SupplierManager
        /// instead of IDragDropSupplierParts, but keep the same GetState_ and action pairing.
        /// </summary>
        void GetState_AddSupplierParameters(
														[MarshalAs(UnmanagedType.Interface)] RT_SupplierManager.IDragDropParameters argItems,
														[MarshalAs(UnmanagedType.Bool)] ref bool argEnabled,
														[MarshalAs(UnmanagedType.Bool)] ref bool argChecked,
														[MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
														[MarshalAs(UnmanagedType.BStr)] ref string argCaption);

        void GetState_AddSupplierDataSheetLinks(
														[MarshalAs(UnmanagedType.Interface)] RT_SupplierManager.IDragDropDataSheets argItems,
														[MarshalAs(UnmanagedType.Bool)] ref bool argEnabled,
														[MarshalAs(UnmanagedType.Bool)] ref bool argChecked,
														[MarshalAs(UnmanagedType.Bool)] ref bool argVisible,
														[MarshalAs(UnmanagedType.BStr)] ref string argCaption);

        void AddSupplierParameters([MarshalAs(UnmanagedType.Interface)] RT_SupplierManager.IDragDropParameters argItems);

        void AddSupplierDataSheetLinks([MarshalAs(UnmanagedType.Interface)] RT_SupplierManager.IDragDropDataSheets argItems);
        #endregion
    }
    #endregion
}
