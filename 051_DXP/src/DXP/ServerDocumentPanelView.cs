using System.Runtime.InteropServices;
using RT_ClientServerInterface;

namespace DXP
{
    /// <summary>
    /// A document's panel view: a panel form that the host places in one of its windows (an external
    /// form) and that belongs to a document, which sends it the document's notifications. Setting the
    /// parent window and receiving a notification run through protected *Impl steps that derived
    /// views refine.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ServerDocumentPanelView : ExternalForm, IServerDocumentView
    {
        private readonly string viewName;
        private IServerDocument ownerDocument;

        public ServerDocumentPanelView(ServerPanelForm argFrm, string argViewName, IServerDocument argOwnerDocument)
            : base(argFrm)
        {
            viewName = argViewName;
            ownerDocument = argOwnerDocument;
        }

        public IServerDocument GetOwnerDocument() => ownerDocument;

        /// <summary>
        /// The document the panel shows; a panel lets go of it when it is disposed.
        /// </summary>
        protected IServerDocument OwnerDocument
        {
            get => ownerDocument;
            set => ownerDocument = value;
        }

        public string GetViewName() => viewName;

        public bool GetIsPanel() => true;

        public virtual void PerformAutoZoom()
        {
        }

        public void ReceiveNotification(INotification argNotification) => ReceiveNotificationImpl(argNotification);

        public virtual void UpdateStatusBar()
        {
        }

        int IServerDocumentView.GetHandle() => (int)GetHandle();

        public override void SetParentWindow(IExternalFormHolder argParentWindow) => SetParentWindowImpl(argParentWindow);

        protected virtual void SetParentWindowImpl(IExternalFormHolder argParentWindow) => base.SetParentWindow(argParentWindow);

        protected virtual void ReceiveNotificationImpl(INotification argNotification)
        {
        }
    }
}
