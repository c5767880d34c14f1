using System.Linq;
using System.Reflection;
using RT_ClientServerInterface;

namespace DXP
{
    /// <summary>
    /// The SDK's notification codes by group (view, document, EDM), each group's codes named as the
    /// plug-ins switch on them, with the host's ids from RT_ClientServerInterface.Consts; ToString
    /// gives a code's name for the logs (the number when the group has no such code).
    /// </summary>
    public static class NotificationCode
    {
        public static class ViewNotificationCode
        {
            public const int APPLICATION_STARTUP_COMPLETE = Consts.cApplicationStartupComplete;
            public const int Shut_Down_Melnotro_Vault = Consts.cApplicationShutdownStarted;

            public static string ToString(int code) => NameOf(typeof(ViewNotificationCode), code);
        }

        public static class DocumentNotificationCode
        {
            public const int BeforeOpenProject = Consts.cDocumentLoading;
            public const int BeforeOpenDocument = Consts.cDocumentOpening;
            public const int DocumentActivated = Consts.cDocumentActivating;
            public const int DocumentFileNameChanged = Consts.cDocumentNameChanging;
            public const int ProjectActivated = Consts.cDocumentProjectActivating;
            public const int ProjectClosed = Consts.cProjectClosing;
            public const int FileClosed = Consts.cDocumentClosed;
            public const int AfterRemovedFromProject = Consts.cDocumentRemoved;
            public const int ProjectStructureChanged = Consts.cProjectOptionsChange;
            public const int ConsideringRemoveFromProject = Consts.cProjectRemoveFile;
            public const int BeforeRemoveFromProject = Consts.cDocumentBeforeRemovedFromProject;
            public const int DocumentAddToProject = Consts.cDocumentExistingAddedToProject;
            public const int BeforeOpenCurrentProject = Consts.cDocumentWorkspaceLoad_Begin;
            public const int BeginSaveProject = Consts.cDocumentWorkspaceSave_Begin;

            public static string ToString(int code) => NameOf(typeof(DocumentNotificationCode), code);
        }

        public static class EDMNotificationCode
        {
            // Numbered here after Consts' EDM ids: the host's own numbers for them are not in the tree.
            public const int EDM_Sys_TemplateAdded = Consts.cEDM_Notification_ProjectRequirementsUnlinked + 1;
            public const int LogonComplete = Consts.cEDM_Notification_ProjectRequirementsUnlinked + 2;

            public static string ToString(int code) => NameOf(typeof(EDMNotificationCode), code);
        }

        private static string NameOf(System.Type group, int code) =>
            group.GetFields(BindingFlags.Public | BindingFlags.Static)
                .FirstOrDefault(f => f.IsLiteral && (int)f.GetRawConstantValue() == code)?.Name ?? code.ToString();
    }
}
