/*
 * Exposes a single parameterless Activate method for implementers to act on.
 */
namespace Melnotro.VariantManager.UI.ViewModels
{
    public interface IViewTypeChangeSupportViewModel
    {
        void Activate();
    }
}
