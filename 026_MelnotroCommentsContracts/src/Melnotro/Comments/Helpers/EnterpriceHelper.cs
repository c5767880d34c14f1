/*
 * Bridges the comments code to the host client. ConstsInternal holds the module:command strings
 * that DxpHelper sends through the client's process launcher to open login, sign-in,
 * online-conversion and report dialogs. DxpHelper also routes commands to document views through
 * the message router after checking that they are enabled. It looks up the requirements server
 * module, reports analytics, and exposes login, connection and vault state. The launcher and EDMS
 * manager properties are read again on every access and throw when the service is missing, so
 * callers on those paths get exceptions rather than nulls.
 */
using System;
using RT_AnalyticsMonitorInterface;
using RT_ClientServerInterface;
using RT_CommonInterfaces;
using RT_Workspace;
using Rt_EDMS;
using System.Text;
using System.Web;
using Melnotro.Comments.Contracts.Model;
using RT_ProjectDialogs;
using DXP;
using ADStrings = DXP.ADStrings;
using ParameterList = DXP.ParameterList;
using Rt_Comments.Interfaces;

// ReSharper disable once CheckNamespace
namespace Melnotro.Comments.Helpers
{
    using IEDMS_AFSManager = Rt_EDMS.IEDMS_AFSManager;
    using IEDMS_DXPServerManager = Rt_EDMS.IEDMS_DXPServerManager;

    internal static class ConstsInternal
    {
        public static readonly string LoginOnPremServerCommand = "EDMSInterface:LoginOnPremServer";
        public static readonly string SignInCommand = "EDMSInterface:Signin";
        public static readonly string LoginWithUICommand = "EDMSInterface:LoginWithUI";
        public static readonly string MakeAvailableOnlineCommand = "WorkspaceManager:MakeAvailableOnline";
        public static readonly string ConvertToManagedObjectCommand = "WorkspaceManager:ConvertToManagedObject";
        public static readonly string GenerateReportCommand = "WorkspaceManager:GenerateReport";

        public static readonly string DocumentTypePCB3D = "PCB3D";
    }

    public static class DxpHelper
    {
        /// <summary>
        /// Never yields null despite its type: a client that is not an IProcessLauncher throws
        /// here, inside whichever dialog method was called.
        /// </summary>
        private static IProcessLauncher? ProcessLauncher => GlobalVars.Client is IProcessLauncher p ? p : throw new Exception("IProcessLauncher is not available");

        /// <summary>
        /// Same rule as ProcessLauncher, so ShowCreateWorkspaceDialog throws after its analytics
        /// call when the AFS manager is unavailable.
        /// </summary>
        private static IEDMS_AFSManager EDMS_AFSManager => DXP.Edms.GetAfsManager() ?? throw new Exception("IEDMS_AFSManager is not available");

        /// <summary>
        /// Because this throws when the manager is absent, the ?. in GetEnterpriseVault and the
        /// checks in IsConnectedToServer and IsVaultAdminUser never see a null manager; they pass
        /// the exception on instead.
        /// </summary>
        private static IEDMS_DXPServerManager EDMS_DXPServerManager => Edms.GetDxpServerManager() ?? throw new Exception("IEDMS_DXPServerManager is not available");

        public static void LoginWithUI()
        {
            // No parameter buffer is passed, so the length argument is 0.
            ProcessLauncher.SendMessage(new StringBuilder(ConstsInternal.LoginWithUICommand), null, 0, null);
        }

        public static void ShowMakeAvailableOnlineDialog(WorkspaceConnectionType? connectionType = null)
        {
            // Only the Cloud type sends the make-available-online command; null and every other
            // type send the convert-to-managed-object command.
            if (connectionType is WorkspaceConnectionType.Cloud)
                ProcessLauncher.SendMessage(new StringBuilder(ConstsInternal.MakeAvailableOnlineCommand), null, 0, null);
            else
                ProcessLauncher.SendMessage(new StringBuilder(ConstsInternal.ConvertToManagedObjectCommand), null, 0, null);
        }

        public static void ShowSignInDialog()
        {
            ProcessLauncher.SendMessage(new StringBuilder(ConstsInternal.SignInCommand), null, 0, null);
        }

        public static void ShowSignUpDialog()
        {
            Utils.OpenA365Register();
        }

        public static void ShowCommentsPanelIfHidden()
        {
            var guiManager = GlobalVars.Client.GetGUIManager();
            // Nothing happens without a GUI manager; otherwise the panel is shown in the current
            // form only when no form shows it yet.
            if (guiManager is not null)
            {
                if (!guiManager.GetPanelIsVisibleInAnyForm("Comments"))
                    guiManager.SetPanelVisibleInCurrentForm("Comments", true);
            }
        }

        public static void ShowCreateWorkspaceDialog()
        {
            // The analytics event is recorded before the workspace dialog opens.
            TrackAnalytics("Comment", "AD.IntroApp.Open");
            EDMS_AFSManager.AddNewWorkspace();
        }

        public static void LoginOnPremServer(string id, string name)
        {
            var paramList = new ParameterList();
            paramList.AddParameter("VaultGUID", id);
            paramList.AddParameter("VaultHRID", name);
            // The serialised parameter string is sent along with its length in characters.
            var paramString = paramList.ToString();
            ProcessLauncher.SendMessage(new StringBuilder(ConstsInternal.LoginOnPremServerCommand), new StringBuilder(paramString), paramString.Length, null);
        }

        public static bool OpenShareDialog(string[] usersToShareWith)
        {
            var pdFactory = EDP.GlobalVars.EDPWorkspace.DM_GetProjectDialogsFactory();
            // Returns false when no dialog factory exists; otherwise returns the share dialog's
            // result for the focused DXP project.
            if (pdFactory is null)
                return false;

            var shareDialog = pdFactory.CreateShareProjectDialog();
            var strings = new ADStrings(usersToShareWith);
            return shareDialog.RunForUsers(GetFocusedProject(), strings);
        }

        public static bool IsVaultFeatureSupported(string featureName)
        {
            var enterpriseVault = GetEnterpriseVault();
            // False when no enterprise vault is active, although a missing server manager throws
            // instead.
            return enterpriseVault?.IsFeatureSupported(featureName) ?? false;
        }

        public static void OpenA365LearnMorePage(string path, string tag)
        {
            Utils.OpenA365LearnMorePage(path, tag);
        }

        public static string? GetFreeDocumentsProjectID()
        {
            // Null when the workspace or its free-documents project is missing.
            return GlobalVars.DXPWorkSpace?.DM_FreeDocumentsProject()?.DM_ManagedProjectGUID();
        }

        public static IDXPProject GetFocusedProject()
        {
            return GlobalVars.DXPWorkSpace.DM_FocusedProject();
        }

        public static IntPtr GetMainWindowHandle()
        {
            return GlobalVars.Client.GetRealMainWindowHandle();
        }

        public static IRequirementsItemInfo? GetRequirementsItemToPlace()
        {
            // Null when the requirements service is unavailable; otherwise whatever item that
            // service reports for placement.
            if (TryGetRequirementCommentService(out var requirementCommentService))
                return requirementCommentService.GetRequirementsItemToPlace();

            return null;
        }

        /// <summary>
        /// Получить доступ к сервису комментариев к требованиям.
        /// Будет null, если не удалось получить сервис.
        /// </summary>
        /// <returns>Сервис комментариев к требованиям, или null, если его не удалось получить.</returns>
        public static IRequirementCommentService? GetRequirementCommentService()
        {
            if (TryGetRequirementCommentService(out var requirementCommentService))
                return requirementCommentService;

            return null;
        }

        public static void NotifyRequirementThreadsChanged(string managedProjectGUID, string[] requirementItems)
        {
            // Does nothing when the service is missing; the item array is wrapped in ADStrings for
            // the call.
            if (TryGetRequirementCommentService(out var requirementCommentService))
                requirementCommentService.OnRequirementThreadsChanged(managedProjectGUID, new ADStrings(requirementItems));
        }

        private static bool TryGetRequirementCommentService(out IRequirementCommentService? requirementService)
        {
            requirementService = null;

            // Succeeds only when a server module named Requirements exists and implements
            // IRequirementCommentService; on failure the out value stays null.
            var requirementModule = GlobalVars.Client.GetServerModuleByName("Requirements");
            if (requirementModule is IRequirementCommentService requirementCommentService)
            {
                requirementService = requirementCommentService;
            }

            if (requirementService is not null)
                return true;

            return false;
        }

        public static bool SendCommandToDocument(IServerDocument document, string command, string paratemets)
        {
            // Always targets the document's first view.
            return SendCommandToView(document.GetView(0), command, paratemets);
        }

        /// <summary>
        /// Получение токена сессии в портале.
        /// </summary>
        /// <returns>Возвращает sessionHandle.</returns>
        public static string GetGlobalSessionID()
        {
            return GlobalVars.Portal.SessionHandle();
        }
        /// <summary>
        /// Получение Url глобального севиса из портала.
        /// </summary>
        /// <param name="serviceUrlPrtName">Системное название сервиса.</param>
        public static string GetPRT_GlobalServiceUrl(string serviceUrlPrtName)
        {
            return GlobalVars.Portal.GetPRT_GlobalServiceUrl(serviceUrlPrtName);
        }

        public static bool SendCommandToCurrentView(string command, string paratemets)
        {
            // Uses whichever view the client reports as current; a null view returns false without
            // sending anything.
            var view = GlobalVars.Client.GetCurrentView();
            return SendCommandToView(view, command, paratemets);
        }

        public static bool GetIsCommandEnabled(this IServerDocumentView? view, string command, string parameters)
        {
            // False for a null view; otherwise asks the router whether the prefixed command is
            // enabled for these parameters.
            if (view is null)
                return false;

            // The command is prefixed with the owning document's module name, so command Foo on a
            // module named M becomes M:Foo, the same form SendCommandToView builds.
            var fullCommand = $"{view.GetOwnerDocument().GetServerModule().GetModuleName()}:{command}";

            return Utils.MessageRouterGetCommandEnabled(fullCommand, parameters, view);
        }

        public static bool SendCommandToView(IServerDocumentView? view, string command, string paratemets)
        {
            if (view is null)
                return false;

            var fullCommand = $"{view.GetOwnerDocument().GetServerModule().GetModuleName()}:{command}";

            // A disabled command is not sent and yields false. Parameters go by ref, but any value
            // the router writes back is discarded.
            if (!Utils.MessageRouterGetCommandEnabled(fullCommand, paratemets, view))
                return false;

            Utils.MessageRouterSendCommandToModule(fullCommand, ref paratemets, view);
            return true;
        }

        public static bool SupportsCommand(this IServerDocumentView? view, string command, string parameters)
        {
            // False when there is no view or no owning document.
            var document = view?.GetOwnerDocument();
            if (document is null)
                return false;
            
            // GetCommandState fills these flags and buffers. The method reports only the options
            // flag and ignores enabled, inMenu and the 1024-character menu name and caption
            // buffers.
            var options = false;
            var enabled = false;
            var inMenu = false;
            var commandStr = new StringBuilder(command);
            var parametersStr = new StringBuilder(parameters);
            var menuNameStr = new StringBuilder(1024);
            var menuCaptionStr = new StringBuilder(1024);
            document.GetServerModule().GetCommandLauncher()
                .GetCommandState(commandStr, parametersStr, view, ref options, ref enabled, ref inMenu,
                    menuNameStr, menuCaptionStr);
            return options;
        }

        public static IEDMS_Vault? GetEnterpriseVault()
        {
            return EDMS_DXPServerManager?.GetEnterpriseVault();
        }

        private static bool NeedAnalytics(out IAnalyticsMonitor? monitor)
        {
            monitor = GlobalVars.Client.GetClientAPI()?.GetAnalyticsMonitor();
            // True only when a monitor exists and is enabled, which is why callers dereference it
            // with !.
            return monitor is {} && monitor.GetEnabled();
        }

        public static void TrackAnalytics(string scope, string feature)
        {
            if (NeedAnalytics(out var monitor))
                monitor!.TrackFeature(scope, feature);
        }

        public static void TrackAnalytics(string scope, string feature, int value)
        {
            if (NeedAnalytics(out var monitor))
                monitor!.TrackFeatureValue(scope, feature, value);
        }

        public static void ShowExportCommentsDialog()
        {
            var paramList = new ParameterList();
            // Asks the report command for the Export Comments report kind.
            paramList.AddParameter("ObjectKind", "Report");
            paramList.AddParameter("Kind", "Export Comments");
            var paramString = new StringBuilder(paramList.ToString());
            ProcessLauncher.SendMessage(new StringBuilder(ConstsInternal.GenerateReportCommand), paramString, 0, null);
        }

        /// <summary>
        /// False when there is no portal.
        /// </summary>
        public static bool IsLoggedIn => GlobalVars.Portal?.LoggedIn() ?? false;
        public static bool IsConnectedToServer => EDMS_DXPServerManager.IsConnected();
        public static bool IsVaultAdminUser => EDMS_DXPServerManager.GetEnterpriseVault()?.GetIsAdminUser() ?? false;
        /// <summary>
        /// The portal is dereferenced only after IsLoggedIn is true, which means it was non-null at
        /// that moment.
        /// </summary>
        public static bool IsOfflineCommentsSupported => IsLoggedIn && GlobalVars.Portal.IsFeatureAllowed("Melnotro_AFS_Promo_CommentsInAD");

        public static bool IsConnectedToProjectServer(string projectServerGuid)
        {
            // Requires a live server connection first, then compares the active vault's GUID with
            // the project's GUID, ignoring case.
            if (!IsConnectedToServer)
                return false;

            var activeVault = GetEnterpriseVault();
            if (activeVault is null)
                return false;

            return activeVault.GetVaultGUID().SameText(projectServerGuid);
        }

        public static IDXPProject? GetDxpProject(this IServerDocument serverDocument)
        {
            return serverDocument.GetSourceDocument()?.DM_Project();
        }

        public static IDXPDocument? GetSourceDocument(this IServerDocument serverDocument)
        {
            var fileName = serverDocument.GetFileName();
            // Maps back to the workspace document by the server document's file name.
            return GlobalVars.DXPWorkSpace.DM_GetDocumentFromPath(fileName);
        }

        public static bool IsFreeDocumentsProject(this IDXPProject project)
        {
            // Reference identity against the workspace's free-documents project.
            return ReferenceEquals(project, GlobalVars.DXPWorkSpace.DM_FreeDocumentsProject());
        }
    }
}
