/*
 * Two-member byte enum choosing color (0) or mono (1) composite output, bounded by First and Last.
 */
namespace Pcbtypes
{
    public enum TPrinterComposite : byte
    {
        eColorComposite = 0,
        eMonoComposite = 1
    }

    public static class TPrinterCompositeConsts
    {
        public const TPrinterComposite First = TPrinterComposite.eColorComposite;
        public const TPrinterComposite Last = TPrinterComposite.eMonoComposite;
    }
}
