using System.Runtime.InteropServices;
using RT_ClientServerInterface;

namespace DXP
{
    /// <summary>
    /// A document's editor view: a named view over its editor form, owned by its document. Focus
    /// goes to the form; its handle is the form's window; it supports no services unless a derived
    /// view names them. Disposing the view disposes the form.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ServerDocumentEditorView : IServerDocumentView, ISupportService, System.IDisposable
    {
        private readonly string viewName;
        private readonly IServerDocument ownerDocument;

        public ServerDocumentEditorView(ServerEditorForm argForm, string argViewName, IServerDocument argOwnerDocument)
        {
            Form = argForm;
            viewName = argViewName;
            ownerDocument = argOwnerDocument;
        }

        public ServerEditorForm Form { get; }

        public IServerDocument OwnerDocument => ownerDocument;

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

        /// <summary>Places the view's form where the host lays the view out.</summary>
        public virtual void SetBounds(int argLeft, int argTop, int argWidth, int argHeight) =>
            Form?.SetBounds(argLeft, argTop, argWidth, argHeight);

        public bool SupportsService(string argServiceName) => SupportsServiceImpl(argServiceName);

        protected virtual bool SupportsServiceImpl(string argServiceName) => false;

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
