/*
 * Defines two view modes, Variants and Groups; IContentViewModel.Id takes these values.
 */
namespace Melnotro.VariantManager.UI.Models.Enums
{
    public enum ViewMode
    {
        Variants,
        Groups,
    }
}
