/*
 * Declares a COM cursor over IBOMItemParameter objects that mirrors IBOMItemIterator slot for
 * slot. It differs in using GetState_Count in place of the item count and filtering by a
 * TBOMItemParameterKindSet.
 */
using RT_BOMItemTypes;
using System.Runtime.InteropServices;
namespace RT_BOMItemInterfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("85B8C038-D9A2-4E4D-B64A-0B6F7F849F2E")]
    public interface IBOMItemParameterIterator
    {
        int GetState_Count();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBOMItemParameter GetCurrent();
        [return: MarshalAs(UnmanagedType.I1)]
        bool MoveNext();
        void MoveBeforeFirst();
        void SetState_FilterParameter([In] TBOMItemParameterKindSet argBOMItemParamKindSet);
        void Delete([MarshalAs(UnmanagedType.Interface)] IBOMItemParameter argBOMItemParam);
        /// <summary>
        /// Each suffix equals the placeholder's zero-based slot. Keeping all twelve preserves the
        /// vtable positions of DeleteAll, IsEmpty and ToString_Debug, which follow them.
        /// </summary>
        void DoNotUse_ProcessBOMItemParams_6();
        void DoNotUse_ProcessBOMItemParams_7();
        void DoNotUse_ProcessBOMItemParams_8();
        void DoNotUse_ProcessBOMItemParams_9();
        void DoNotUse_ProcessBOMItemParamsAllowAbort_10();
        void DoNotUse_ProcessBOMItemParamsAllowAbort_11();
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
