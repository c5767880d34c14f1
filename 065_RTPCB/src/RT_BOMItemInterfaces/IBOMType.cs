/*
 * Declares the COM interface for one bill of materials of a given TBOMType, owned by an
 * IBOMTypeManager. It holds totals (an int quantity and double costs) and hands out
 * IBOMItemIterator and IBOMItemGroupIterator cursors over its contents. It also adds and removes
 * items and groups, and exposes progress flags for price and vault-link updates.
 */
using RT_BOMItemTypes;
using System.Runtime.InteropServices;
namespace RT_BOMItemInterfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("A1F75D2D-5F8E-48DB-9BB4-6C350731AC56")]
    public interface IBOMType : IBOMBase
    {
        /// <summary>
        /// These are the same leading six members, in the same order, as in IBOMItemParameter and
        /// IBOMTypeManager, and they occupy the first vtable slots.
        /// </summary>
        nint GetState_ObjectAddress();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBOMBase Replicate();
        void CopyTo([MarshalAs(UnmanagedType.Interface)] IBOMBase argReplicaObj);
        [return: MarshalAs(UnmanagedType.I1)]
        bool EqualsTo([In][MarshalAs(UnmanagedType.Interface)] IBOMBase argOther);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InstanceValid();
        [return: MarshalAs(UnmanagedType.BStr)]
        string ToString_Debug();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBOMTypeManager GetState_Owner();
        TBOMType GetState_BOMType();
        int GetState_TotalQuantity();
        void SetState_TotalQuantity([In] int argValue);
        double GetState_TotalCost();
        void SetState_TotalCost([In] double argValue);
        double GetState_TargetCost();
        void SetState_TargetCost([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowNotFitted();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBOMItemIterator GetBOMItemIterator();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBOMItemIterator GetBOMItemIterator_Initialized();
        [return: MarshalAs(UnmanagedType.I1)]
        bool AddBOMItem([In][MarshalAs(UnmanagedType.Interface)] IBOMItem argBOMItem);
        [return: MarshalAs(UnmanagedType.I1)]
        bool RemoveBOMItem([MarshalAs(UnmanagedType.Interface)] IBOMItem argBOMItem);
        [return: MarshalAs(UnmanagedType.Interface)]
        IBOMItemGroupIterator GetBOMItemGroupIterator();
        /// <summary>
        /// Unlike AddBOMItem and both RemoveBOMItemGroup overloads, this returns an int rather than
        /// a one-byte bool, and it takes an extra argDocModified flag.
        /// </summary>
        int AddBOMItemGroup([In][MarshalAs(UnmanagedType.Interface)] IBOMItemGroup argBOMItemGroup, [In][MarshalAs(UnmanagedType.I1)] bool argDocModified);
        [return: MarshalAs(UnmanagedType.I1)]
        bool RemoveBOMItemGroup([MarshalAs(UnmanagedType.Interface)] IBOMItemGroup argBOMItemGroup);
        /// <summary>
        /// Each overload gets its own vtable slot in declaration order, so this overload must stay
        /// directly after the single-argument one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool RemoveBOMItemGroup([MarshalAs(UnmanagedType.Interface)] IBOMItemGroup argBOMItemGroup, [In] TBOMItemKind argKind, [In][MarshalAs(UnmanagedType.I1)] bool argFromThread);
        [return: MarshalAs(UnmanagedType.I1)]
        bool UpdateRunningTotal([In] double argToRemoveAmount, [In] double argToAddAmount);
        [return: MarshalAs(UnmanagedType.I1)]
        bool UpdateTargetTotal([In] double argToRemoveAmount, [In] double argToAddAmount);
        /// <summary>
        /// These progress flags and the timeout count also appear on IBOMTypeManager in the same
        /// order, where GetState_AsynchRequestDone is added.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UpdatingVaultLinks();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UpdatingPriceFromLiveLink();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ResettingTargetCost();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_TimeOutUpdatingPrice();
        int GetState_CountTimeOutUpdatingPrice();
    }
}
