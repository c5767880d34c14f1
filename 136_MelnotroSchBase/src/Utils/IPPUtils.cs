using SCHInterfaces;

namespace Melnotro.Sch.Base.Utils
{
    /// <summary>
    /// The host's interactive properties panel (IPP), which shows the objects selected on the
    /// current document.
    /// </summary>
    public static class IPPUtils
    {
        /// <summary>
        /// Edits the object in the properties panel: the object is selected and the panel shown.
        /// </summary>
        public static void ShowPropertiesPanelModalDialog(IGraphicalObject graphicalObject)
        {
            graphicalObject?.SetState_Selection(true);
            DXP.GlobalVars.GUIManager?.SetPanelVisibleInCurrentForm(ServerDocumentViewsNames.SchInteractivePropertiesPanelView, true);
        }

        /// <summary>
        /// Shows the properties panel for the document itself (the document header was hit).
        /// </summary>
        public static void ShowDocumentPropertiesPanel()
        {
            DXP.GlobalVars.GUIManager?.SetPanelVisibleInCurrentForm(ServerDocumentViewsNames.SchInteractivePropertiesPanelView, true);
        }

        /// <summary>
        /// Shows the comments panel in the current form when no form shows it (a comment thread was hit).
        /// </summary>
        public static void ShowCommentPanel()
        {
            var guiManager = DXP.GlobalVars.GUIManager;
            if (guiManager != null && !guiManager.GetPanelIsVisibleInAnyForm("Comments"))
            {
                guiManager.SetPanelVisibleInCurrentForm("Comments", true);
            }
        }
    }
}
