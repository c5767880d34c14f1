using Melnotro.Designer.InteractiveProperties.Contracts;

namespace InteractiveProperties.Providers.CM.DataModel.Contracts
{
    /// <summary>
    /// Interface used only to register CmDataObjectFactory
    /// </summary>
    public interface ICmDataObjectFactory : IDataObjectFactory
    {
    }
}
