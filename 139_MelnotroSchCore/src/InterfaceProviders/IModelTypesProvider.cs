/*
 * Lists model types as category and model string pairs, with a separate Init method.
 */
namespace Melnotro.Sch.Core.InterfaceProviders;

public interface IModelTypesProvider
{
    void Init();

    IEnumerable<(string Category, string Model)> GetModelTypes();
}
