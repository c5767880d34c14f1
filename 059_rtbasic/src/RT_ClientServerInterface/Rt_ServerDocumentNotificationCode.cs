namespace RT_ClientServerInterface
{
    /// <summary>
    /// The codes of the host's document notifications (IDocumentNotification.GetCode) under the
    /// names the ActiveBOM server (004) reads them by: those of Consts by their meaning, the
    /// others after them.
    /// </summary>
    public enum Rt_ServerDocumentNotificationCode
    {
        CND_BEFORE_DOCUMENT_OPEN = Consts.cDocumentOpening,
        CND_VIEW_GOT_FOCUS = Consts.cDocumentActivating,
        CND_AFTER_COMPILING_A_PROJECT = Consts.cDocumentCompiled,
        CND_SAVE_SERVER_DOCUMENT = Consts.cDocumentBeforeSave,
        CND_PCB_DOC_ADDITION = Consts.cDocumentAddedToProject,
        CND_PCB_DOC_COMPONENTS_VALIDATED = Consts.cDocumentValidationFinished,
        CND_SERVER_DOCUMENT_CHANGED = Consts.cDocumentChanged,
        CND_AFTER_COMPILING_A_PROJECT_AT_LEAST_ONE_ERROR = 1000,
        CND_VALIDATE_COMPONENTS_ON_LINKS,
        CND_PFT_CHECK_SAVE_INTEGRITY,
        CND_BOARD_EPURE_BUILDED
    }
}
