using Melnotro.Designer.InteractiveProperties.Contracts;

namespace Melnotro.Designer.InteractiveProperties.Providers.CSTR.DataModel.Contracts
{
    /// <summary>
    /// The CSTR provider's data object factory, under the interface it is registered and resolved by.
    /// </summary>
    public interface ICstrDataObjectFactory : IDataObjectFactory
    {
    }
}
