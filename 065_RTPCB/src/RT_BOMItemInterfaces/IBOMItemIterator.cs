/*
 * Declares an IUnknown-based COM interface that walks a collection of IBOMItem objects with a
 * cursor (MoveBeforeFirst, MoveNext, GetCurrent). It can also count the items, filter them by a
 * TBOMItemKindSet, delete one item or all of them, and report whether the collection is empty.
 */
using RT_BOMItemTypes;
using System.Runtime.InteropServices;

namespace RT_BOMItemInterfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("BE4415A5-633E-482D-BB1B-A50020DFD6BD")]
    public interface IBOMItemIterator
    {
        int GetState_BOMItemCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBOMItem GetCurrent();
        [return: MarshalAs(UnmanagedType.I1)]
        bool MoveNext();
        void MoveBeforeFirst();
        void SetState_FilterBOMItem([In] TBOMItemKindSet argBOMItemKindSet);
        void Delete([MarshalAs(UnmanagedType.Interface)] IBOMItem argBOMItem);
        /// <summary>
        /// The numeric suffix equals each placeholder's zero-based position in this declaration. An
        /// IUnknown interface's vtable follows declaration order, so these slots keep DeleteAll,
        /// IsEmpty and ToString_Debug at their native positions.
        /// </summary>
        void DoNotUse_ProcessBOMItems_6();
        void DoNotUse_ProcessBOMItems_7();
        void DoNotUse_ProcessBOMItems_8();
        void DoNotUse_ProcessBOMItems_9();
        void DoNotUse_ProcessBOMItemsAllowAbort_10();
        void DoNotUse_ProcessBOMItemsAllowAbort_11();
        void DoNotUse_ForEach_12();
        void DoNotUse_ForEach_13();
        void DoNotUse_ForEach_14();
        void DoNotUse_ForEach_15();
        void DoNotUse_FirstThat_16();
        void DoNotUse_FirstThat_17();
        void DeleteAll();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEmpty();
        [return: MarshalAs(UnmanagedType.BStr)]
        string ToString_Debug();
    }
}
