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
    }
}
