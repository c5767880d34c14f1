/*
 * Declares IUnknown-based COM interfaces that managed and native code use to share
 * bill-of-materials components, items, item groups and a group iterator. Each member takes one
 * vtable slot in the order it is declared, so the order written here is a binary contract with the
 * other side. Strings cross as BSTRs, booleans as single bytes, and object references as raw
 * interface pointers, and the MarshalAs attributes fix each layout. The iterator returns group
 * interfaces and each group returns item interfaces, so callers reach items by going from iterator
 * to group to item.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_BOMItemInterfaces
{
    /// <summary>
    /// InterfaceIsIUnknown builds a vtable of QueryInterface, AddRef and Release, followed by the
    /// four members below in order. The Guid is the IID that callers ask for through
    /// QueryInterface, so changing it or reordering the members breaks native callers built against
    /// this layout.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("E1515BDD-1EDB-4D5D-A83C-47F046F198EA"), ComVisible(true)]
    public interface IBOMComponent
    {
        /// <summary>
        /// The callee allocates the returned BSTR. The marshaler converts it to a managed string
        /// and frees the native copy. A null BSTR comes back as a null string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_AlternatePart();
        void SetState_AlternatePart([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Workspace.IComponent GetState_DMComponent();
        /// <summary>
        /// The component is passed as a raw RT_Workspace.IComponent pointer. Passing null sends a
        /// null pointer, not an empty object.
        /// </summary>
        void SetState_DMComponent([In, MarshalAs(UnmanagedType.Interface)] RT_Workspace.IComponent argComponent);
    }

    /// <summary>
    /// This interface is declared as extending IBOMBase, but the vtable of a .NET COM interface
    /// holds only the members declared in it, after IUnknown's three. The members listed here are
    /// therefore the whole slot layout that native code sees for this IID.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("B937D4C5-47CB-4023-BBA6-537FC3DB02B8"), ComVisible(true)]
    public interface IBOMItem : IBOMBase
    {
        /// <summary>
        /// IntPtr is pointer-sized, so this slot returns 4 bytes in a 32-bit process and 8 bytes in
        /// a 64-bit one. The value is passed through as a plain number and is not tracked by the
        /// garbage collector.
        /// </summary>
        IntPtr GetState_ObjectAddress();
        /// <summary>
        /// The result is typed as IBOMBase, so a caller that needs item members must cast it. For a
        /// COM object that cast performs a QueryInterface for the target IID.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IBOMBase Replicate();
        void CopyTo([MarshalAs(UnmanagedType.Interface)] IBOMBase argReplicaObj);
        /// <summary>
        /// UnmanagedType.I1 marshals the result as one byte instead of the two-byte VARIANT_BOOL
        /// used by default for COM interface methods. Zero reads as false and any nonzero byte
        /// reads as true. The other I1 booleans in this file follow the same rule.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool EqualsTo([In, MarshalAs(UnmanagedType.Interface)] IBOMBase argOther);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InstanceValid();
        [return: MarshalAs(UnmanagedType.BStr)]
        string ToString_Debug();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBOMType GetState_Owner();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_VaultLinkChanged();
        void SetState_VaultLinkChanged([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// double and int are blittable, so the price and quantity slots pass 8-byte and 4-byte
        /// values directly with no conversion.
        /// </summary>
        double GetState_UnitPrice();
        void SetState_UnitPrice([In] double argValue);
        double GetState_TargetPrice();
        void SetState_TargetPrice([In] double argValue);
        int GetState_Quantity();
        void SetState_Quantity([In] int argValue);
        /// <summary>
        /// An enum crosses the boundary as its underlying integer, so renumbering any
        /// TBOMLivePriceSource member changes the value native code reads. The other
        /// RT_BOMItemTypes enums used here work the same way.
        /// </summary>
        RT_BOMItemTypes.TBOMLivePriceSource GetState_PriceSource();
        void SetState_PriceSource([In] RT_BOMItemTypes.TBOMLivePriceSource argValue);
        RT_BOMItemTypes.TBOMItemKind GetState_ItemKind();
        void SetState_ItemKind([In] RT_BOMItemTypes.TBOMItemKind argValue);
        RT_BOMItemTypes.TBOMItemAvailability GetState_Availability();
        void SetState_Availability([In] RT_BOMItemTypes.TBOMItemAvailability argValue);
        int GetState_AvailableQuantity();
        void SetState_AvailableQuantity([In] int argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_UniqueID();
        /// <summary>
        /// [In] copies the string to the callee only. The marshaler allocates a temporary BSTR for
        /// the call and frees it afterwards, so under COM rules the callee must make its own copy
        /// if it wants to keep the value.
        /// </summary>
        void SetState_UniqueID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Description();
        void SetState_Description([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Designator();
        void SetState_Designator([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_UserComments();
        void SetState_UserComments([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_VaultGUID();
        void SetState_VaultGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ItemGUID();
        void SetState_ItemGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_RevisionGUID();
        void SetState_RevisionGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Fitted();
        void SetState_Fitted([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsAlternatePart();
        void SetState_IsAlternatePart([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// This state and the four after it have only a getter here, so this interface gives no way
        /// to set them directly.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DisplayStrikeOutDesignator();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Visible();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LinkedToVault();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_SupplierLiveLink();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_SupplierLiveLinkChanged();
        void SetState_SupplierLiveLinkChanged([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void UpdateFromSCHComponent([In, MarshalAs(UnmanagedType.Interface)] RT_Workspace.IComponent argComponent);
        int GetState_ParameterCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBOMItemParameter GetState_Parameter([MarshalAs(UnmanagedType.BStr)] string argParamName);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ParameterValue([MarshalAs(UnmanagedType.BStr)] string argParamName);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Comment();
        void SetState_Comment([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ComponentKind();
        void SetState_ComponentKind([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        RT_Workspace.TComponentKind GetState_ComponentKindID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SourceLibraryName();
        void SetState_SourceLibraryName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DesignItemID();
        void SetState_DesignItemID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Footprint();
        void SetState_Footprint([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IBOMItemParameterIterator GetParameterIterator();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBOMItemParameterIterator GetParameterIterator_Initialized();
        [return: MarshalAs(UnmanagedType.I1)]
        bool AddParameter([In, MarshalAs(UnmanagedType.Interface)] IBOMItemParameter argBOMParam);
        [return: MarshalAs(UnmanagedType.I1)]
        bool RemoveParameter([In, MarshalAs(UnmanagedType.Interface)] IBOMItemParameter argBOMParam);
        [return: MarshalAs(UnmanagedType.I1)]
        bool AddOrSetComment([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool AddOrSetComponentKind([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool AddOrSetFootprint([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool AddOrSetDesignItemID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool AddOrSetLibrary([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool AddUserParameter([In, MarshalAs(UnmanagedType.BStr)] string argName, [In, MarshalAs(UnmanagedType.BStr)] string argValue, [In, MarshalAs(UnmanagedType.BStr)] string argUId, [In] RT_Workspace.TParameterKind argKind);
        /// <summary>
        /// This parameterless slot holds its place in the vtable. Removing it would move
        /// AddOrSetDBParameter and every later member one slot down, so native callers built
        /// against the current layout would call the wrong methods.
        /// </summary>
        void DoNotUse_AddSupplierParameter_66();
        [return: MarshalAs(UnmanagedType.I1)]
        bool AddOrSetDBParameter([In, MarshalAs(UnmanagedType.BStr)] string argName, [In, MarshalAs(UnmanagedType.BStr)] string argValue, [In] RT_Workspace.TParameterKind argKind);
        /// <summary>
        /// COM has no overloading, so these two UpdateSupplierParameter overloads take two
        /// consecutive slots. The native side tells them apart only by position, not by parameter
        /// list.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool UpdateSupplierParameter([In, MarshalAs(UnmanagedType.BStr)] string argName, [In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool UpdateSupplierParameter([In, MarshalAs(UnmanagedType.BStr)] string argName, [In, MarshalAs(UnmanagedType.BStr)] string argValue, [In] RT_Workspace.TParameterKind argKind);
        /// <summary>
        /// The supplier name and part number getters take a 4-byte index, argI, and are declared
        /// next to GetState_SupplierCount. The declaration itself sets no range for argI.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SupplierName(int argI);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SupplierPartNumber(int argI);
        int GetState_SupplierCount();
        void ResetVariantParameters();
    }

    /// <summary>
    /// This interface declares its own Replicate, CopyTo, EqualsTo and similar members under its
    /// own IID. Because the vtable is built only from members declared here, these slots are
    /// separate from IBOMItem's even where the signatures match.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("9A178D32-F4E0-4619-8B95-287D84386DA9"), ComVisible(true)]
    public interface IBOMItemGroup : IBOMBase
    {
        IntPtr GetState_ObjectAddress();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBOMBase Replicate();
        void CopyTo([MarshalAs(UnmanagedType.Interface)] IBOMBase argReplicaObj);
        [return: MarshalAs(UnmanagedType.I1)]
        bool EqualsTo([In, MarshalAs(UnmanagedType.Interface)] IBOMBase argOther);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InstanceValid();
        [return: MarshalAs(UnmanagedType.BStr)]
        string ToString_Debug();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBOMType GetState_Owner();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_VaultLinkChanged();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_SupplierLiveLinkChanged();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UpdatingVaultLinks();
        void SetState_UpdatingVaultLinks([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UpdatingPriceFromLiveLink();
        void SetState_UpdatingPriceFromLiveLink([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ResettingTargetCost();
        void SetState_ResettingTargetCost([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_TimeOutUpdatingPrice();
        void SetState_TimeOutUpdatingPrice([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_VariantNoVariation();
        void SetState_VariantNoVariation([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_VariantParentGroup();
        void SetState_VariantParentGroup([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_VariantChildGroup();
        void SetState_VariantChildGroup([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        double GetState_UnitPrice();
        void SetState_UnitPrice([In] double argValue);
        /// <summary>
        /// IBOMItem names this value TargetPrice, while this interface names it TargetUnitPrice.
        /// Names do not affect the binary layout; only position and signature do.
        /// </summary>
        double GetState_TargetUnitPrice();
        void SetState_TargetUnitPrice([In] double argValue);
        int GetState_Quantity();
        void SetState_Quantity([In] int argValue);
        RT_BOMItemTypes.TBOMLivePriceSource GetState_PriceSource();
        void SetState_PriceSource([In] RT_BOMItemTypes.TBOMLivePriceSource argValue);
        /// <summary>
        /// The total prices have getters only, so this interface cannot set them directly.
        /// </summary>
        double GetState_TotalPrice();
        double GetState_TotalTargetPrice();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_AvailabilityString();
        void SetState_AvailabilityString([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Description();
        void SetState_Description([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_GroupDesignator();
        void SetState_GroupDesignator([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_UserComments();
        void SetState_UserComments([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsAlternatePart();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_AlternatePart();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_AlternatePart_Display();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_NotFittedDesignators();
        RT_BOMItemTypes.TBOMItemKind GetState_ItemKind();
        /// <summary>
        /// argI is a plain 4-byte index. GetState_CountLinked and FirstLinkedBOMItem are the other
        /// members declared here for reaching linked items.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IBOMItem GetState_LinkedBOMItem(int argI);
        [return: MarshalAs(UnmanagedType.Interface)]
        IBOMItem FirstLinkedBOMItem();
        /// <summary>
        /// The item crosses as an interface pointer, and argCopyExistingFields crosses as a single
        /// byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool AddLinkedBOMItem([MarshalAs(UnmanagedType.Interface)] IBOMItem argBOMItem, [In, MarshalAs(UnmanagedType.I1)] bool argCopyExistingFields);
        [return: MarshalAs(UnmanagedType.I1)]
        bool RemoveLinkedBOMItem([MarshalAs(UnmanagedType.Interface)] IBOMItem argBOMItem);
        int GetState_CountLinked();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LinkedToVault();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_SupplierLiveLink();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_VaultGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ItemGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_RevisionGUID();
        [return: MarshalAs(UnmanagedType.Interface)]
        Rt_EDMS.IULB_ItemRevision GetItemRevision();
        [return: MarshalAs(UnmanagedType.I1)]
        bool ForceUpdateVaultLink();
        /// <summary>
        /// This overload takes its own slot after the parameterless ForceUpdateVaultLink. The
        /// callee fills its out parameters with interface pointers, which the marshaler wraps as
        /// managed objects, and a null pointer becomes null. The declaration does not tie whether
        /// they are null to the returned bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ForceUpdateVaultLink([MarshalAs(UnmanagedType.Interface)] out Rt_EDMS.IEDMS_Vault argVault, [MarshalAs(UnmanagedType.Interface)] out Rt_EDMS.IULB_Item argHWPartItem, [MarshalAs(UnmanagedType.Interface)] out Rt_EDMS.IULB_ItemRevision argHWPartItemRevision);
        /// <summary>
        /// The three identifiers are passed as BSTR text, not as System.Guid, so their format is
        /// whatever the string holds. The marshaling layer does not parse them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool UpdateFromVault([In, MarshalAs(UnmanagedType.BStr)] string argVaultGUID, [In, MarshalAs(UnmanagedType.BStr)] string argItemGUID, [In, MarshalAs(UnmanagedType.BStr)] string argRevisionGUID);
        [return: MarshalAs(UnmanagedType.I1)]
        bool SortLinkedBOMItems();
        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckVaultGUIDs();
        [return: MarshalAs(UnmanagedType.I1)]
        bool ResetTargetPrice();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsPriceSource([In] RT_BOMItemTypes.TBOMLivePriceSource argToCheck);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SupplierName(int argI);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SupplierPartNumber(int argI);
        int GetState_SupplierCount();
        [return: MarshalAs(UnmanagedType.I1)]
        bool UpdateSupplierParameter([In, MarshalAs(UnmanagedType.BStr)] string argName, [In, MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// The argument is typed as IBOMItemGroup, not IBOMBase as in EqualsTo, so the argument
        /// must expose the group IID.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool EqualsTo_Lite([In, MarshalAs(UnmanagedType.Interface)] IBOMItemGroup argOther);
        void ResetVariantInformation();
        [return: MarshalAs(UnmanagedType.I1)]
        bool RemoveVariantInformationForGroup([MarshalAs(UnmanagedType.Interface)] IBOMItemGroup argBOMItemGroup);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ContainsVariantChildGroup([MarshalAs(UnmanagedType.Interface)] IBOMItemGroup argChildBOMItemGroup);
        /// <summary>
        /// The out parameter is a SAFEARRAY of VT_UNKNOWN elements. The marshaler turns it into a
        /// managed array and gets each element's IBOMItemGroup interface through QueryInterface.
        /// The int result is returned separately from the array, and its relation to the array's
        /// length is not stated here.
        /// </summary>
        int GetChildVariantGroupArray([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UNKNOWN)] out IBOMItemGroup[] argChildVariantGroupArr);
    }

    /// <summary>
    /// The cursor is driven by separate MoveBeforeFirst, MoveNext and GetCurrent slots, so any walk
    /// over groups is made by the caller through repeated calls across the boundary.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("704E8FC7-140B-4B49-A27C-18810EFFE95A"), ComVisible(true)]
    public interface IBOMItemGroupIterator
    {
        int GetState_BOMItemGroupCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBOMItemGroup GetCurrent();
        [return: MarshalAs(UnmanagedType.I1)]
        bool MoveNext();
        void MoveBeforeFirst();
        /// <summary>
        /// The kind set is passed by value, so its managed layout must match the layout the native
        /// side reads for this filter.
        /// </summary>
        void SetState_FilterBOMItem([In] RT_BOMItemTypes.TBOMItemKindSet argBOMItemKindSet);
        void DeleteAll();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEmpty();
        /// <summary>
        /// As with the item and group versions, the callee allocates the returned BSTR and the
        /// marshaler frees it after converting it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string ToString_Debug();
    }
}
