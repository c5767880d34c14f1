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
    public class DocumentNotification : IDocumentNotification
    {
        private readonly TNotificationId id;
        private readonly IServerDocument document;
        private readonly string fileName;

        public DocumentNotification(TNotificationId id, IServerDocument document, string fileName = null)
        {
            this.id = id;
            this.document = document;
            this.fileName = fileName;
        }

        public int GetCode() => (int)id;

        public IServerDocument GetServerDocument() => document;

        public string GetFileName() => fileName ?? document?.GetFileName() ?? string.Empty;

        public string GetNewFileName() => document?.GetFileName() ?? string.Empty;

        public string GetProjectFileName() => string.Empty;

        public string GetDocumentFullPath() => document?.GetFileName() ?? string.Empty;

        public string GetDItemGUID() => string.Empty;
    }
}
