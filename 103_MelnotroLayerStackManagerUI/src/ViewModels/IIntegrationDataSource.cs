namespace Melnotro.LayerStackManager.UI.ViewModels
{
    /// <summary>
    /// A document part whose data the host integration shows too: it tells the integration
    /// services when that data changes (viewId: the part selected in the document's editor).
    /// </summary>
    public interface IIntegrationDataSource
    {
        void NotifyIntegrationServices(string viewId = null);
    }
}
