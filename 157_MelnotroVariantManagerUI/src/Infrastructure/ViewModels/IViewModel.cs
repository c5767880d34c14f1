/*
 * Base contract whose Initialize takes an optional options object, null by default.
 */
namespace Melnotro.VariantManager.UI.Infrastructure.ViewModels
{
    public interface IViewModel
    {
        void Initialize(object options = null);
    }
}
