/*
 * Implements the view-provider contract with no behaviour: GetToolBar always returns null and
 * scope-change notifications are ignored.
 */
namespace InteractiveProperties.Providers.ESD.Views
{
    using global::InteractiveProperties.Providers.ESD.DataModel.Contracts;
    using global::Melnotro.Designer.InteractiveProperties.Contracts;
    using RT_ClientServerInterface;

    internal class ElectronicsSystemDesignViewProvider : IElectronicsSystemDesignViewProvider
    {
        public BaseToolBarViewModel GetToolBar(IServerDocument document)
        {
            // A null result means no toolbar is offered for any document.
            return null;
        }

        public void RaiseScopeChangedNotification(bool updateDocumentSelectionScope = false)
        {
        }
    }
}
