/*
 * Declares a COM cursor over IBOMType objects, as returned by IBOMTypeManager.GetBOMTypeIterator,
 * with a TBOMTypeSet filter. It has the same cursor, clear, emptiness and debug members as the
 * item iterators.
 */
using RT_BOMItemTypes;
using System.Runtime.InteropServices;
namespace RT_BOMItemInterfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("7CF30B0D-FAF1-461F-A8BE-F4D9C78EB224")]
    public interface IBOMTypeIterator
    {
        int GetState_BOMTypeCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBOMType GetCurrent();
        [return: MarshalAs(UnmanagedType.I1)]
        bool MoveNext();
        void MoveBeforeFirst();
        void SetState_FilterBOMType([In] TBOMTypeSet argBOMTypeSet);
        /// <summary>
        /// With no Delete member here, the placeholders start at slot 5 instead of 6. Their
        /// suffixes still equal their zero-based positions and keep DeleteAll's slot fixed.
        /// </summary>
        void DoNotUse_ProcessMapItems_5();
        void DoNotUse_ProcessMapItems_6();
        void DoNotUse_ProcessMapItems_7();
        void DoNotUse_ProcessMapItems_8();
        void DoNotUse_ProcessMapItemsAllowAbort_9();
        void DoNotUse_ProcessMapItemsAllowAbort_10();
        void DoNotUse_ForEach_11();
        void DoNotUse_ForEach_12();
        void DoNotUse_ForEach_13();
        void DoNotUse_ForEach_14();
        void DoNotUse_FirstThat_15();
        void DoNotUse_FirstThat_16();
        void DeleteAll();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEmpty();
        [return: MarshalAs(UnmanagedType.BStr)]
        string ToString_Debug();
    }
}
