/*
 * Navigator view for the gloss panel. It subscribes its view model to server view notifications
 * and passes that view model's notification codes on as a filter. Before the panel is shown it
 * refreshes the view model's units, and on disposal it disposes the view model.
 */
using Melnotro.Dxp.Classes.Wpf;
using Melnotro.PCB.DocumentViews.GlossPanel.ViewModels;
using DXP;
using RT_ClientServerInterface;

namespace Melnotro.PCB.DocumentViews
{
    internal class PcbGlossNavigator : WpfDocumentView, IViewWithNotificationFilter
    {
        private PcbGlossPanelViewModel viewModel;
        public PcbGlossNavigator(ServerPanelForm argFrm,
            string argViewName, IServerDocument argOwnerDocument, PcbGlossPanelViewModel viewModel,
            string argCaption) : base(argFrm, argViewName, argOwnerDocument, argCaption)
        {
            RegisterServerViewNotificationHandler(viewModel);

            this.viewModel = viewModel;
        }

        public override void Show()
        {
            // Units are refreshed every time the panel is shown, so values display in the current
            // units.
            viewModel?.RefreshUnits();
            base.Show();
        }

        protected override void Dispose(bool disposing)
        {
            viewModel?.Dispose();
            viewModel = null;

            base.Dispose(disposing);
        }

        public void GetNotificationHandlers(INotificationCodeList notificationCodeList)
        {
            // Copies each code the view model has registered into the server's list, so only those
            // notifications are delivered to this view.
            var notificationCodes = viewModel.GetRegisteredViewNotificationCodes();
            for (int i = 0; i < notificationCodes.Length; ++i)
            {
                notificationCodeList.AddNotificationCode(notificationCodes[i]);
            }
        }
    }
}
