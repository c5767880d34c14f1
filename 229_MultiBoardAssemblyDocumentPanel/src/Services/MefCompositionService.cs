/*
 * Wraps a MEF composition container so callers can fetch exported parts by type, optionally
 * narrowed by a contract name.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;

namespace MultiBoardAssembly.DocumentPanel.Services;

[Export(typeof(IComponentCompositionService))]
public class MefCompositionService : IComponentCompositionService
{
    private CompositionContainer compositionContainer;

    [ImportingConstructor]
    public MefCompositionService([Import] CompositionContainer compositionContainer)
    {
        this.compositionContainer = compositionContainer;
    }

    public T Resolve<T>()
    {
        // GetExportedValue throws when no export, or more than one export, matches the contract.
        return compositionContainer.GetExportedValue<T>();
    }

    public T Resolve<T>(string contractName)
    {
        return compositionContainer.GetExportedValue<T>(contractName);
    }
}
