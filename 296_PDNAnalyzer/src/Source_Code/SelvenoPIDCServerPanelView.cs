/*
 * Wraps the main panel UI as a server panel view for the host client. Show, focus, layout and
 * notification calls are forwarded to the IMainUI that owns the form.
 */
using DXP;
using System.Linq;

namespace PDNAnalyzer.Source_Code
{
    /// <summary>
    /// A concrete class extended from ServerPanelView. This is the class that
    /// will get instantiated by the DXP Client to display our 
    /// Server Panel.
    /// </summary>
    public class SelvenoPIDCServerPanelView : ServerPanelView
    {
        private IMainUI mainUI;
        /// <summary>
        /// The base constructor receives the form from mainUI.GetForm(), so mainUI must be non-null
        /// before this.mainUI is even assigned.
        /// </summary>
        public SelvenoPIDCServerPanelView(IMainUI mainUI, string argViewName, string argCaption) : base(mainUI.GetForm(), argViewName, argCaption)
        {
            this.mainUI = mainUI;
        }

        protected override void ReceiveNotificationImpl(INotification argNotification)
        {
            mainUI.ReceiveNotification(argNotification);
        }

        internal void SetState_FromServerDocument(IServerDocument pcbDoc)
        {
            mainUI.SetState_FromServerDocument(pcbDoc, null);
        }


        protected override void HideImpl()
        {
            base.HideImpl();
        }
        internal void UpdateLayout()
        {
            mainUI.UpdateLayout();
        }
        protected override void SetFocusImpl()
        {
            base.SetFocusImpl();
            mainUI.SetFocus();
        }

        protected override void ShowImpl()
        {
            // Before the base show runs, the panel is synchronised to the document owning the
            // client's current view. No simulator is passed, so a cached or new one is used.
            IServerDocumentView currentView = GlobalVars.Client.GetCurrentView();
            if (currentView != null && currentView.GetOwnerDocument() != null)
            {
                SetState_FromServerDocument(currentView.GetOwnerDocument());
            }

            base.ShowImpl();
            mainUI.SetFocus();
        }
    }
}
