/*
 * Reports the entity adapters that are currently selected.
 */
namespace Melnotro.VariantManager.Contracts.Integration
{
    public interface IVariantManagerEntitySource
    {
        IVariantManagerEntity[] GetSelectedEntities();
    }
}
