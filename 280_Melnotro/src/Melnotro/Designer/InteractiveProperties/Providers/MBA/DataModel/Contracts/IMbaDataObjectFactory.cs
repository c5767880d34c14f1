using Melnotro.Designer.InteractiveProperties.Contracts;

namespace Melnotro.Designer.InteractiveProperties.Providers.MBA.DataModel.Contracts
{
    /// <summary>
    /// The MBA provider's data object factory, under the interface it is registered and resolved by.
    /// </summary>
    public interface IMbaDataObjectFactory : IDataObjectFactory
    {
    }
}
