using RT_ClientServerInterface;

namespace DXP
{
    /// <summary>
    /// Document events a ServerDocument broadcasts; each value is the host's notification code of
    /// that event in the document channel (RT_ClientServerInterface.Consts).
    /// </summary>
    public enum TNotificationId
    {
        eNID_FileNameChanged = Consts.cDocumentNameChanging,
        eNID_ModifiedChanged = Consts.cDocumentModifiedChanged,
        eNID_DocumentDisplayNameChanged = Consts.cDocumentDisplayNameChanging,
        eNID_FileWasRelinquished = Consts.cDocumentOwnershipChanged,
    }

    /// <summary>
    /// A notification about a document. The file name given to the constructor is the one the
    /// notification reports (the old name on a rename); without one, the document's current name
    /// is reported. The new file name is always the document's current name.
    /// </summary>
    public class DocumentNotification : IDocumentNotification, ITypedNotification
    {
        private readonly int code;
        private readonly IServerDocument document;
        private readonly string fileName;
        private readonly object data;

        public DocumentNotification(TNotificationId id, IServerDocument document, string fileName = null)
            : this((int)id, document, fileName)
        {
        }

        /// <summary>
        /// A notification under any document code; the data (a parameter dictionary, an adapter
        /// ...) is what GetNotificationData hands to the handlers.
        /// </summary>
        public DocumentNotification(int code, IServerDocument document, string fileName = null, object data = null)
        {
            this.code = code;
            this.document = document;
            this.fileName = fileName;
            this.data = data;
        }

        public DocumentNotification(int code, IServerDocument document, object data)
            : this(code, document, null, data)
        {
        }

        /// <summary>A notification about a document known by its file only (a project's file).</summary>
        public DocumentNotification(int code, string fileName)
            : this(code, null, fileName)
        {
        }

        public int GetCode() => code;

        /// <summary>
        /// Typed as the document notification interface, in braces.
        /// </summary>
        public string GetNotificationType() => typeof(IDocumentNotification).GUID.ToString("B");

        public int GetNotificationCode() => code;

        public object GetNotificationData() => data;

        public IServerDocument GetServerDocument() => document;

        public string GetFileName() => fileName ?? document?.GetFileName() ?? string.Empty;

        public string GetNewFileName() => document?.GetFileName() ?? string.Empty;

        public string GetProjectFileName() => string.Empty;

        public string GetDocumentFullPath() => document?.GetFileName() ?? string.Empty;

        public string GetDItemGUID() => string.Empty;
    }
}
