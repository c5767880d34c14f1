/*
 * Eleven byte-sized material hatch styles, from none (0) to the 50 percent hatch (10). First and
 * Last bound that range for iteration.
 */
namespace RT_PCB
{
    public enum TMaterialHatchStyle : byte
    {
        hsNone,
        hsVertical,
        hsHorizontal,
        hsDiagMain,
        hsDiagSecond,
        hsCross,
        hsPlus,
        hsMinus,
        hsO,
        hsLocked,
        eHatch50Percent
    }
    public static class TMaterialHatchStyleConsts
    {
        public const TMaterialHatchStyle First = TMaterialHatchStyle.hsNone;
        public const TMaterialHatchStyle Last = TMaterialHatchStyle.eHatch50Percent;
    }
}
