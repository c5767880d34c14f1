using RT_ClientServerInterface;

namespace Melnotro.Dxp.Edms.InUseManager
{
    /// <summary>
    /// The host's notification ids the in-use manager handles, by what they tell it: document
    /// view and save events, portal log-on and log-off, server connection, application start and
    /// shutdown, and version-control commits and updates.
    /// </summary>
    internal static class NotificationCodes
    {
        public const int DOCUMENT_VIEW_CONTENT_SHOW = Consts.cDocumentOpening;
        public const int DOCUMENT_VIEW_CONTENT_DESTROY = Consts.cDocumentClosing;
        public const int DOCUMENT_FOCUSED = Consts.cDocumentActivating;
        public const int DOCUMENT_SAVED = Consts.cDocumentSaved;
        public const int DOCUMENT_VIEW_CONTENT_HIDE = Consts.cDocumentHidden;
        public const int CC_DOCUMENT_VIEW_CLOSED = Consts.cDocumentClosed;
        public const int CC_IN_ACTIVE_DOCUMENT_TAB_CHANGED = Consts.cDocumentFormActivated;

        public const int LOGGED_ON = Consts.cLoggedIn;
        public const int LOGGED_OFF = Consts.cLoggedOut;

        public const int CONNECTED = Consts.cDXPServerConnected;

        public const int APP_INIT_FINISHED = Consts.cApplicationStartupComplete;
        public const int VIEW_MANAGER_WND_DESTROYED = Consts.cApplicationShutdownStarted;

        public const int DOCUMENT_COMMITED = Consts.cDocumentsCommited;
        public const int DOCUMENT_UPDATED = Consts.cVCSProjectUpdated;
    }
}
