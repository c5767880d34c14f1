/*
 * Defines a byte enum of four aperture uses, numbered 0 to 3. eNoApertureUse is 0, so a zeroed
 * field holds it.
 */
namespace RT_PCB
{
    public enum TApertureUse : byte
    {
        eNoApertureUse = 0,
        eMultiUse = 1,
        eDrawUse = 2,
        eFlashUse = 3
    }

    public static class TApertureUseConsts
    {
        public const TApertureUse First = TApertureUse.eNoApertureUse;
        public const TApertureUse Last = TApertureUse.eFlashUse;
    }
}
