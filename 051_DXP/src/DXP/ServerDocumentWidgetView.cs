using System.Runtime.InteropServices;
using RT_ClientServerInterface;

namespace DXP
{
    /// <summary>
    /// A widget's view over a document: a named view over its widget form, owned by its document.
    /// Focus goes to the form; its handle is the form's window. Disposing the view disposes the form.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ServerDocumentWidgetView : IServerDocumentView, System.IDisposable
    {
        private readonly string viewName;
        private readonly IServerDocument ownerDocument;

        public ServerDocumentWidgetView(ServerWidgetForm argForm, string argViewName, IServerDocument argOwnerDocument)
        {
            Form = argForm;
            viewName = argViewName;
            ownerDocument = argOwnerDocument;
        }

        public ServerWidgetForm Form { get; }

        public IServerDocument GetOwnerDocument() => ownerDocument;

        public string GetViewName() => viewName;

        public bool GetIsPanel() => false;

        public virtual void PerformAutoZoom()
        {
        }

        public virtual void ReceiveNotification(INotification argNotification)
        {
        }

        public virtual void UpdateStatusBar()
        {
        }

        public virtual void SetFocus() => Form?.Focus();

        public int GetHandle() => (int)(Form?.Handle ?? System.IntPtr.Zero);

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Form?.Dispose();
            }
        }
    }
}
