/*
 * Returned by ImportFromProject; gives the option that a given group has in a given variant.
 */
using Melnotro.VariantManager.Contracts.DataModel.Objects;

namespace Melnotro.VariantManager.Contracts.DataModel.Primitives.Loading
{
    public interface IGroupSelectedOptionMap
    {
        IOption GetOptionForGroupAndVariant(IGroup variantGroup, IVariant variant);
    }
}
