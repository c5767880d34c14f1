/*
 * Hosts the board configuration view model inside a server document view and passes server
 * requests on to it. The constructor registers the view model for view notifications. Whenever the
 * hosting form gains focus, focus moves to the main list of the current tab. SetFocusTo switches
 * tabs by activity name. GetNotificationHandlers copies the view model's codes into the server's
 * list, and Dispose disposes the view model before the base view.
 */
using Melnotro.Dxp.Classes.Wpf;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels;
using DXP;
using RT_ClientServerInterface;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration
{
    public class PcbBoardConfigurationNavigator : WpfDocumentView, IDocumentViewChangeFocus, IViewWithNotificationFilter
    {
        private BoardConfigurationViewModel viewModel;

        public PcbBoardConfigurationNavigator(ServerPanelForm argFrm, string argViewName, IServerDocument argOwnerDocument, BoardConfigurationViewModel viewModel, string argCaption)
            : base(argFrm, argViewName, argOwnerDocument, argCaption)
        {
            this.viewModel = viewModel;
            RegisterServerViewNotificationHandler(viewModel);
            argFrm.GotFocus += (s, e) => viewModel.SetFocusToMainListInCurrentTab();
        }

        void IDocumentViewChangeFocus.SetFocusTo(string argctivityName)
        {
            viewModel.ActivateTab(argctivityName);
        }

        protected override void Dispose(bool disposing)
        {
            viewModel?.Dispose();

            base.Dispose(disposing);
        }

        public void GetNotificationHandlers(INotificationCodeList notificationCodeList)
        {
            // Codes are added one at a time in the order the view model returns them.
            var views = viewModel.GetRegisteredViewNotificationCodes();
            foreach (var c in views)
            {
                notificationCodeList.AddNotificationCode(c);
            }
        }
    }
}
