/*
 * Resolves an instance of a requested type, either by type alone or by a named contract.
 */
namespace MultiBoardAssembly.DocumentPanel.Services
{
    public interface IComponentCompositionService
    {
        T Resolve<T>();
        T Resolve<T>(string contractName);
    }
}
