/*
 * Pairs the document data provider it is given with a new default integration editor, so
 * integration services exist without any external integration.
 */
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Implementation.DocumentServices;

public class DefaultStackupIntegrationServicesProvider : IStackupIntegrationServicesProvider
{
    public DefaultStackupIntegrationServicesProvider(IStackupDocumentDataProvider dataProvider)
    {
        DataProvider = dataProvider;
        // A new editor for each provider, so providers share no editor state.
        IntegrationEditor = new DefaultStackupIntegrationEditor();
    }
    public IStackupDocumentDataProvider DataProvider { get; }
    public IStackupIntegrationEditor IntegrationEditor { get; }
}
