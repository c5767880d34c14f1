using System.Runtime.InteropServices;

namespace RT_SupplyChain
{
    /// <summary>
    /// Host interface ISupplierLinkDocument: a document that takes dropped supplier source
    /// relationships (links, links with their parameters, imported relationships), each with the
    /// state query that tells whether the drop is enabled, checked and visible, and its caption. The
    /// same drops of supplier parts are ISupplyChainSupplierLinkDocument's.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISupplierLinkDocument
    {
        void GetState_AddSupplierLinks([MarshalAs(UnmanagedType.Interface)] IDragDropSupplierSourceRelationships argSourceRelationships,
                                       [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked,
                                       [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.BStr)] ref string argCaption);
        void GetState_AddSupplierLinksAndParameters([MarshalAs(UnmanagedType.Interface)] IDragDropSupplierSourceRelationships argSourceRelationships,
                                       [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked,
                                       [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.BStr)] ref string argCaption);
        void GetState_ImportSupplierSourceRelationships([MarshalAs(UnmanagedType.Interface)] IDragDropSupplierSourceRelationships argSourceRelationships,
                                       [MarshalAs(UnmanagedType.Bool)] ref bool argEnabled, [MarshalAs(UnmanagedType.Bool)] ref bool argChecked,
                                       [MarshalAs(UnmanagedType.Bool)] ref bool argVisible, [MarshalAs(UnmanagedType.BStr)] ref string argCaption);
        void AddSupplierLinks([MarshalAs(UnmanagedType.Interface)] IDragDropSupplierSourceRelationships argSourceRelationships);
        void AddSupplierLinksAndParameters([MarshalAs(UnmanagedType.Interface)] IDragDropSupplierSourceRelationships argSourceRelationships);
        void ImportSupplierSourceRelationships([MarshalAs(UnmanagedType.Interface)] IDragDropSupplierSourceRelationships argSourceRelationships);
    }
}
