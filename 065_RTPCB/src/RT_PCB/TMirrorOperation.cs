/*
 * Two byte-sized mirror operations, H (0) and V (1). MirrorOperation_X is only another name for H.
 */
namespace RT_PCB
{
    public enum TMirrorOperation : byte
    {
        eHMirror,
        eVMirror,
        MirrorOperation_X = eHMirror,
    }
    public static class TMirrorOperationConsts
    {
        public const TMirrorOperation First = TMirrorOperation.eHMirror;
        public const TMirrorOperation Last = TMirrorOperation.eVMirror;
    }
}
