/*
 * Three highlight modes: none 0, dim 1 and mask 2. A zeroed value means no highlight, and Last is
 * mask.
 */
namespace RT_PCB
{
    public enum TPrimitiveHighlightMode : byte
    {
        phmNone,
        phmDim,
        phmMask,
    }

    public static class TPrimitiveHighlightModeConsts
    {
        public const TPrimitiveHighlightMode First = TPrimitiveHighlightMode.phmNone;
        public const TPrimitiveHighlightMode Last = TPrimitiveHighlightMode.phmMask;
    }
}
