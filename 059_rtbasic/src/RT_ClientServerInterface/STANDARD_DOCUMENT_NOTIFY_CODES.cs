namespace RT_ClientServerInterface
{
    /// <summary>
    /// The host's document notification codes (IDocumentNotification.GetCode) under another
    /// version's names, read as Consts' values of the same meaning.
    /// </summary>
    public enum STANDARD_DOCUMENT_NOTIFY_CODES
    {
        SDOC_NOTIFY_ACTIVATING = Consts.cDocumentActivating,
        SDOC_NOTIFY_SAVED = Consts.cDocumentSaved,
        SDOC_NOTIFY_CLOSING_PROJECT = Consts.cProjectClosing,
        SDOC_NOTIFY_CLOSED = Consts.cDocumentClosed,
        SDOC_NOTIFY_PROJECT_REMOVE_FILE = Consts.cProjectRemoveFile,
        SDOC_NOTIFY_ADDED_TO_PROJECT = Consts.cDocumentAddedToProject,
        SDOC_NOTIFY_BEFORE_REMOVED_FROM_PROJECT = Consts.cDocumentBeforeRemovedFromProject,
        SDOC_NOTIFY_PROJECT_MAKE_ONLINE_FINISHED = Consts.cProjectMakeAvailableOnlineFinished,
    }
}
