namespace Melnotro.Designer.Mechatronic.Platform
{
    /// <summary>
    /// A view to display the collaboration UI in a side panel within DXP.
    /// If DXP does not support this feature then we will make a form dockable
    /// </summary>
    public class UiPanelView : DXP.ServerPanelView
    {
        /// <summary>
        /// The same ID is used to register the panel and to query or set its visibility, so these
        /// must stay identical.
        /// </summary>
        private const string PanelId = "MechatronicCollaboration";

        public UiPanelView(DXP.ServerPanelForm panelForm, string caption)
            : base(panelForm, PanelId, caption)
        {
        }

        /// <summary>
        /// Each access goes to the host GUI manager, so the value always reflects the panel's live
        /// state.
        /// </summary>
        public bool IsVisible
        {
            get => DXP.IClientHelper.GetGUIManager(DXP.GlobalVars.Client).GetPanelIsOpen(PanelId);
            set => DXP.IClientHelper.GetGUIManager(DXP.GlobalVars.Client).SetPanelVisibleInCurrentForm(PanelId, value);
        }
    }
}
