/*
 * Sort orders for license lists: default, product name in either direction, free seats, and
 * license type.
 */
namespace Melnotro.License.FrameViews.ViewModels.Licensing.Parts
{
    public enum SortingType
    {
        Default,

        ProductNameAZ,
        ProductNameZA,

        FreeSeats,

        LicenseType
    }
}
