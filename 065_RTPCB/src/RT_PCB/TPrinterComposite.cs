/*
 * Two composite print modes, colour 0 and monochrome 1, so a zeroed value picks colour.
 */
namespace RT_PCB
{
    public enum TPrinterComposite : byte
    {
        eColorComposite,
        eMonoComposite,
    }

    public static class TPrinterCompositeConsts
    {
        public const TPrinterComposite First = TPrinterComposite.eColorComposite;
        public const TPrinterComposite Last = TPrinterComposite.eMonoComposite;
    }
}
