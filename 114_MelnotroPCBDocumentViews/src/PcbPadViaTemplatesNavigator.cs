using Melnotro.Dxp.Classes.Wpf;
using Melnotro.PCB.Common.DocumentViews.Views;
using DXP;
using RT_ClientServerInterface;

namespace Melnotro.PCB.DocumentViews
{
    /// <summary>
    /// Document view for the pad/via templates panel; it keeps the panel it was given (the panel
    /// has no separate view model) and lets it go when disposed.
    /// </summary>
    internal class PcbPadViaTemplatesNavigator : WpfDocumentView
    {
        private PCBPadViaTemplatesPanel panel;

        public PcbPadViaTemplatesNavigator(ServerPanelForm argFrm, string argViewName, IServerDocument argOwnerDocument,
                                           PCBPadViaTemplatesPanel panel, string argCaption)
            : base(argFrm, argViewName, argOwnerDocument, argCaption)
        {
            this.panel = panel;
        }

        protected override void Dispose(bool disposing)
        {
            panel = null;
            base.Dispose(disposing);
        }
    }
}
