/*
 * Stackup integration services backed by a file data provider for the given file name. The
 * provider is built before the base constructor runs, which is why a static factory is used.
 */
using System.IO;
using Melnotro.LayerStackManager.Component;
using Melnotro.LayerStackManager.Implementation.DocumentServices;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Module.DxpIntegration;

public class DxpStackupIntegrationServicesProvider : DefaultStackupIntegrationServicesProvider
{
    private static IStackupDocumentDataProvider CreateDataProvider(ILayerStackManagerComponent component, string filename)
    {
        // The second flag passed below is true exactly when the file does not exist yet, for
        // example a new document's path.
        var silentMode = !File.Exists(filename);
        return component.CreateStackupDocumentDataFileProvider(false, silentMode, filename, null);
    }

    public DxpStackupIntegrationServicesProvider(ILayerStackManagerComponent component, string filename) 
        : base(CreateDataProvider(component, filename))
    {
    }
}
