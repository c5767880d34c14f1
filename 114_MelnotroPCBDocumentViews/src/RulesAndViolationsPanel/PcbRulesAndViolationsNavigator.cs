/*
 * Navigator view for the rules and violations panel. It registers its view model for server view
 * notifications, reports that view model's codes as its notification filter, and disposes the view
 * model along with itself.
 */
using Melnotro.Dxp.Classes.Wpf;
using Melnotro.PCB.DocumentViews.RulesAndViolationsPanel.ViewModels;
using DXP;
using RT_ClientServerInterface;

namespace Melnotro.PCB.DocumentViews.RulesAndViolationsPanel
{
    internal class PcbRulesAndViolationsNavigator : WpfDocumentView, IViewWithNotificationFilter
    {
        private PCBRulesAndViolationsPanelViewModel viewModel;
        public PcbRulesAndViolationsNavigator(ServerPanelForm argFrm,
            string argViewName, IServerDocument argOwnerDocument, PCBRulesAndViolationsPanelViewModel viewModel,
            string argCaption) : base(argFrm, argViewName, argOwnerDocument, argCaption)
        {
            // Registration happens inside the constructor, so the caller does not need to register
            // separately.
            RegisterServerViewNotificationHandler(viewModel);

            this.viewModel = viewModel;
        }

        protected override void Dispose(bool disposing)
        {
            viewModel?.Dispose();
            viewModel = null;

            base.Dispose(disposing);
        }

        public void GetNotificationHandlers(INotificationCodeList notificationCodeList)
        {
            // Each code registered by the view model is added to the list the server uses to
            // filter notifications for this view.
            var notificationCodes = viewModel.GetRegisteredViewNotificationCodes();
            for (int i = 0; i < notificationCodes.Length; ++i)
            {
                notificationCodeList.AddNotificationCode(notificationCodes[i]);
            }
        }
    }
}
