namespace RT_ClientServerInterface
{
    /// <summary>
    /// The codes of the host's typed notifications by name, each in its notification type's group
    /// (document, system, portal, EDM, VCS), so codes repeat across groups; the values are those of
    /// Consts (the EDM connection change is the one the EDM clients check, 9).
    /// </summary>
    public enum ENotificationCode
    {
        // melnotro.dxp.document
        eNotification_DocumentOpening = Consts.cDocumentOpening,
        eNotification_DocumentClosing = Consts.cDocumentClosing,
        eNotification_DocumentActivating = Consts.cDocumentActivating,
        eNotification_DocumentRenaming = Consts.cDocumentNameChanging,
        eNotification_DocumentSaved = Consts.cDocumentSaved,
        eNotification_ProjectClosing = Consts.cProjectClosing,
        eNotification_ProjectCreated = Consts.cProjectCreated,
        eNotification_ProjectMadeAvailableOnlineFinished = Consts.cProjectMakeAvailableOnlineFinished,
        eNotification_ProjectInfoUpdated = Consts.cProjectManagedParametersChanged,
        eNotification_DocumentRefreshed = Consts.cDocumentSilentReloaded,
        // melnotro.dxp.system
        eNotification_DXPServerStateChanged = Consts.cDXPServerConnected,
        eNotification_DXPServerUpdated = Consts.cDXPServerDisconnected,
        // melnotro.dxp.portal
        eNotification_PortalLoggedIn = Consts.cLoggedIn,
        eNotification_PortalLoggedOut = Consts.cLoggedOut,
        // melnotro.dxp.edm
        eNotification_EDMConnectionChanged = 9,
        // melnotro.dxp.vcs
        eNotification_VCSDocumentCommitted = Consts.cDocumentsCommited,
        eNotification_VCSDocumentReverted = Consts.cVCSDocumentsReverted,
    }
}
