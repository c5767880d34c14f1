/*
 * Notify takes component, variant and part objects defaulting to null, plus a flag defaulting to
 * false.
 */
namespace Melnotro.VariantManager.UI.Infrastructure.ViewModels
{
    public interface IVariantsIntegrationSource
    {
        void Notify(object component = null, object variant = null, object part = null, bool columnSelection = false);
    }
}
