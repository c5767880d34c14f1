using System;
using RT_ClientServerInterface;

namespace DXP
{
    /// <summary>The document a reference holds is closing.</summary>
    public class ServerDocumentReferenceEventArgs : EventArgs
    {
        public ServerDocumentReferenceEventArgs(IServerDocument document)
        {
            Document = document;
        }

        public IServerDocument Document { get; }

        /// <summary>False once the client has closed the document.</summary>
        public bool IsAlive { get; private set; } = true;
    }

    /// <summary>
    /// Holds a server document for the views and models built on it and tells them when the client
    /// closes it (the document notifications cDocumentBeforeClose and cDocumentClosing); it listens
    /// to the client's notifications until disposed.
    /// </summary>
    public class ServerDocumentReference : INotificationHandler, IDisposable
    {
        private IClient client;

        public ServerDocumentReference(IServerDocument document)
        {
            Document = document;
            client = GlobalVars.Client;
            client?.RegisterNotificationHandler(this);
        }

        public IServerDocument Document { get; }

        /// <summary>False once the client has closed the document.</summary>
        public bool IsAlive { get; private set; } = true;

        public event EventHandler<ServerDocumentReferenceEventArgs> OnDocumentClosing;

        public void HandleNotification(INotification argNotification)
        {
            if (argNotification is IDocumentNotification documentNotification
                && (argNotification.GetCode() == Consts.cDocumentBeforeClose || argNotification.GetCode() == Consts.cDocumentClosing)
                && Document != null && ReferenceEquals(documentNotification.GetServerDocument(), Document))
            {
                IsAlive = false;
                OnDocumentClosing?.Invoke(this, new ServerDocumentReferenceEventArgs(Document));
            }
        }

        public void Dispose()
        {
            client?.UnregisterNotificationHandler(this);
            client = null;
        }
    }
}
