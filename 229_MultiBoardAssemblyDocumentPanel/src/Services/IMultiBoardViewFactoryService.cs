using RT_ClientServerInterface;
using RT_MBA;
using System.Windows.Controls;

namespace MultiBoardAssembly.DocumentPanel.Services
{
    /// <summary>
    /// Service to create document and options views baseed on a panel identifier
    /// </summary>
    public interface IMultiBoardViewFactoryService
    {
        /// <summary>
        /// Creates an options view based on a settings panel identifier.
        /// </summary>
        /// <param name="optionsPanelId">
        /// The identifier (panelId) of the options view to create.
        /// </param>
        /// <param name="serverModule">
        /// The server module instance representing the data model for this specific document and it's configuration file.
        /// </param>
        /// <returns>
        /// Returns a new user control cofigured for the requested options panel,
        /// or null if no matching panel identifier is found or if the view cannot be created.
        /// </returns>
        UserControl GetOptionsPageView(string optionsPanelId, IMBA_ServerModule serverModule);

        /// <summary>
        /// Creates a document view based on associated panel Id.
        /// </summary>
        /// <param name="paneldId">
        /// The identifier (panelId) of the document view to create.
        /// </param>
        /// <param name="document">
        /// The server document instance representing the data model for the document being displayed.
        /// (IMBA_ServerDocument)
        /// </param>
        /// <returns>
        /// Returns a new user control configured for the requested document panel,
        /// or null if no matching panel identifier is found or if the view cannot be created.
        /// </returns>
        UserControl GetDocumentViewByPanelId(string paneldId, IServerDocument document);
    }
}
