using System.Runtime.InteropServices;
using RT_ClientServerInterface;

namespace DXP
{
    /// <summary>
    /// A server's panel view: a named view over its panel form (Frm) with a caption. The host shows,
    /// hides and focuses it, asks which services it supports and sends it notifications; each step
    /// runs through a protected *Impl method that derived views refine (the form is shown, hidden
    /// and focused by default).
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ServerPanelView : IServerView
    {
        private readonly string viewName;

        public ServerPanelView(ServerPanelForm argFrm, string argViewName, string argCaption)
        {
            Frm = argFrm;
            viewName = argViewName;
            Caption = argCaption;
        }

        public ServerPanelForm Frm { get; }

        public string Caption { get; }

        public string GetViewName() => viewName;

        public virtual void Show() => ShowImpl();

        public void Hide() => HideImpl();

        public void SetFocus() => SetFocusImpl();

        public bool SupportsService(string argServiceName) => SupportsServiceImpl(argServiceName);

        public void ReceiveNotification(INotification argNotification) => ReceiveNotificationImpl(argNotification);

        /// <summary>The host has made the frame window that holds the panel.</summary>
        public virtual void ParentWindowCreated()
        {
        }

        /// <summary>The host has destroyed the panel's frame window.</summary>
        public virtual void ParentWindowDestroyed()
        {
        }

        protected virtual void ShowImpl() => Frm?.Show();

        protected virtual void HideImpl() => Frm?.Hide();

        protected virtual void SetFocusImpl() => Frm?.Focus();

        protected virtual bool SupportsServiceImpl(string argServiceName) => false;

        protected virtual void ReceiveNotificationImpl(INotification argNotification)
        {
        }
    }
}
