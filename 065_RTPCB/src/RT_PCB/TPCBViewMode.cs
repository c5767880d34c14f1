/*
 * Two byte-sized view modes: general PCB (0), which is the default, and board outline editing (1).
 */
namespace RT_PCB
{
    public enum TPCBViewMode : byte
    {
        vmGeneralPCB,
        vmEditBoardOutline
    }
    public static class TPCBViewModeConsts
    {
        public const TPCBViewMode First = TPCBViewMode.vmGeneralPCB;
        public const TPCBViewMode Last = TPCBViewMode.vmEditBoardOutline;
    }
}
