/*
 * Builds the two stackup services for one PCB board when the object is constructed. The data
 * provider is assembled from the component's document serializer and default layer schema,
 * together with the global client, the board, the provider manager and the stackup document path.
 * The integration editor is bound to the global PCB server and the same board. Both are created
 * once and exposed through get-only properties, so every caller shares the same instances.
 */
using Melnotro.Dxp.Classes;
using Melnotro.ExtensibleLibraries;
using Melnotro.LayerStackManager.Component;
using Melnotro.LayerStackManager.Module.PcbIntegration.Editors;
using Melnotro.LayerStackManager.Module.PcbIntegration.Providers;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Module.PcbIntegration;

public class PcbStackupIntegrationServicesProvider : IStackupIntegrationServicesProvider
{
    public IStackupDocumentDataProvider DataProvider { get; }
    public IStackupIntegrationEditor IntegrationEditor { get; }

    public PcbStackupIntegrationServicesProvider(
        ILayerStackManagerComponent component, 
        PcbLayerStackProviderManager providerManager, 
        PCBInterfaces.IPCB_Board4 pcbBoard, 
        string stackupDocumentPath)
    {
        var documentSerializer = component.GetDocumentDataSerializer();
        var defaultMetaDataProvider = component.GetDefaultLayerSchema();
        
        DataProvider = new PcbStackupDataProvider(DXP.GlobalVars.Client, pcbBoard, component, providerManager, documentSerializer, null, 
            defaultMetaDataProvider, stackupDocumentPath);
        IntegrationEditor = new PcbStackupIntegrationEditor(PCB.GlobalVars.PCBServer, pcbBoard);
    }
}
