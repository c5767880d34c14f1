/*
 * None is the hidden zero default, so CloudPDFType starts there.
 */
namespace SelsaRix.ConfigurationStore.Enums
{
    public enum EPDFGenerationType
    {
        [Display(DisplayName = "", Visibility = false)] None,
        [Display(DisplayName = "2D PDF")] Pdf2D,
        [Display(DisplayName = "3D PDF")] Pdf3D
    }
}
