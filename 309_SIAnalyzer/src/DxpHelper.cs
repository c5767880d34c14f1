namespace SIAnalyzer
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Input;
    using EDP;
    using DXP;
    using SIAnalyzer.Helpers;
    using PCB;
    using SIAnalyzer.Properties;
    using GlobalVars = DXP.GlobalVars;

    /// <summary>
    /// Helper class to get an access to the DXP objects.
    /// </summary>
    public static class DxpHelper
    {
        /// <summary>
        /// GUID of the 'Content Vault'.
        /// </summary>
        public const string ContentVaultGuid = "B7D15EC3-160A-466F-A46C-7801FE6295A7";

        internal static IClient Client => GlobalVars.Client;

        internal static IDXPWorkSpace Workspace => Client?.GetDXPWorkspace();

        internal static IServerModule GetServerModuleByName(string moduleName) => Client?.GetServerModuleByName(moduleName);

        internal static bool StartServer(string moduleName) => Client?.StartServer(moduleName) ?? false;

        /// <summary>
        /// Get current focused project.
        /// </summary>
        /// <returns>Current focused project.</returns>
        internal static IProject GetCurrentProject()
        {
            IWorkspace workspace = GetWorkspace();
            return workspace == null ? null : workspace.DM_FocusedProject();
        }

        internal static IServerDocument GetCurrentDocument()
        {
            IWorkspace workspace = GetWorkspace();
            IDocument document = workspace == null ? null : workspace.DM_FocusedDocument();
            // Goes through the full path because the focused item is a project-model document and
            // callers need the server document for it.
            return document == null ? null : GetDocumentByPath(document.DM_FullPath());
        }

        /// <summary>
        /// Get <see cref="IWorkspace"/> instance.
        /// </summary>
        /// <returns><see cref="IWorkspace"/> instance.</returns>
        internal static IWorkspace GetWorkspace()
        {
            return GlobalVars.Client?.GetDXPWorkspace() as IWorkspace;
        }

        /// <summary>
        /// Get <see cref="IServerDocument"/> instance by document file path.
        /// </summary>
        /// <param name="path">Path to the document.</param>
        /// <returns><see cref="IServerDocument"/> instance.</returns>
        internal static IServerDocument GetDocumentByPath(string path)
        {
            return GlobalVars.Client.GetDocumentByPath(path);
        }

        /// <summary>
        /// The command is sent only when the router reports it enabled; false means nothing was
        /// sent. The router string has the form "module:command".
        /// </summary>
        internal static bool SendCommandToModule(string module, string command, string paratemets)
        {
            string routerString = module + ":" + command;
            if (DXP.Utils.MessageRouterGetCommandEnabled(routerString, paratemets, null))
            {
                DXP.Utils.MessageRouterSendCommandToModule(routerString, ref paratemets, null);
                return true;
            }

            return false;
        }

        internal static bool SendCommandToModule(string module, string command, string paratemets, IServerDocumentView view)
        {
            string routerString = module + ":" + command;
            if (DXP.Utils.MessageRouterGetCommandEnabled(routerString, paratemets, view))
            {
                DXP.Utils.MessageRouterSendCommandToModule(routerString, ref paratemets, view);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets a flag that indicates that technology license exist.
        /// </summary>
        /// <returns><see langword="true"/> when technology license exist, otherwise - <see langword="false"/>.</returns>
        public static bool IsLicenseExist()
        {
            // False when the server does not expose IServerSecurity, so a missing security service
            // reads as no licence.
            return GlobalVars.Server is IServerSecurity serverSecurity
                && serverSecurity.IsTechnologySetSupported("Melnotro_Designer_Signal_Analyzer_by_Keysight");
        }

        /// <summary>
        /// Requests a new trial license.
        /// </summary>
        /// <returns>
        /// The <see langword="true"/> when license was requested successfully, otherwise - <see langword="false"/>.
        /// </returns>
        public static bool RequestTrialLicense(out string errorMessage)
        {
            errorMessage = null;
            // The wait cursor is reset on both the success and the failure path; any new return
            // must reset it too.
            Mouse.OverrideCursor = Cursors.Wait;

            try
            {
                var portal = GlobalVars.Client.GetDXPPortal();
                var appRegistryUrl = portal.GetPRT_GlobalServiceUrl("AppRegistryUrl");
                // An empty service URL from the portal leaves the helper's current URL in place.
                if (!string.IsNullOrEmpty(appRegistryUrl))
                {
                    AppRegistryHelper.ServiceUrl = appRegistryUrl;
                }

                var createTrialLicenseResult = AppRegistryHelper
                    .CreateTrialLicense(portal.PortalSessionHandle())
                    .GetTagValueOrNull("CreateEvaluationLicenseResult");
                // A response without the result tag counts as failure and is reported through
                // errorMessage, not thrown to the caller.
                if (string.IsNullOrEmpty(createTrialLicenseResult))
                {
                    throw new Exception(Resources.ErrorTrialLicenseNotCreated);
                }

                Mouse.OverrideCursor = null;
                return true;
            }
            catch (Exception e)
            {
                // Every exception, including portal or network failures, becomes a false result
                // with its message.
                errorMessage = e.Message;

                Mouse.OverrideCursor = null;
                return false;
            }
        }
    
        /// <summary>
        /// Gets loaded documents.
        /// </summary>
        /// <param name="serverModule">The <see cref="IServerModule"/>.</param>
        /// <returns>Loaded documents.</returns>
        internal static IEnumerable<IServerDocument> GetDocuments(IServerModule serverModule)
        {
            // The count is read once, so documents opened or closed during enumeration are not
            // seen.
            var documentCount = serverModule.GetDocumentCount();
            for (int i = 0; i < documentCount; ++i)
            {
                yield return serverModule.GetDocuments(i);
            }
        }

        /// <summary>
        /// Gets a <see cref="IServerDocument"/> instance from the <see cref="IProject"/> instance by its unique id.
        /// </summary>
        /// <param name="project">The <see cref="IProject"/> instance.</param>
        /// <param name="pcbDocId">The unique id.</param>
        /// <returns>The <see cref="IServerDocument"/> instance.</returns>
        internal static IServerDocument GetPcbDocumentFromProjectById(IProject project, string pcbDocId)
        {
            var doc = project.DM_GetDocumentByDocumentId(pcbDocId);
            if (doc == null)
            {
                return null;
            }

            return GetServerDocumentFromDocument(doc);
        }

        /// <summary>
        /// Gets a <see cref="IDocument"/> instance from the <see cref="IProject"/> instance.
        /// </summary>
        /// <param name="project">The <see cref="IProject"/> instance.</param>
        /// <returns>The <see cref="IDocument"/> instance.</returns>
        internal static IDocument GetTheOnlyPcbDocumentFromProject(IProject project)
        {
            IDocument pcbDocument = null;
            for (int i = 0; i < project.DM_LogicalDocumentCount(); ++i)
            {
                var document = project.DM_LogicalDocuments(i);
                if (document.DM_DocumentKind() != "PCB")
                {
                    continue;
                }

                // A second PCB makes the result ambiguous, so the search stops at once.
                if (pcbDocument != null)
                {
                    return null;
                }

                pcbDocument = document;
            }

            return pcbDocument;
        }

        public static IServerDocument GetServerDocumentFromDocument(IDocument doc)
        {
            // Loading may fail; the loaded state is checked again afterwards and null is returned
            // if the document is still not loaded.
            if (!doc.DM_DocumentIsLoaded())
            {
                doc.DM_LoadDocument();
            }

            return doc.DM_DocumentIsLoaded() ? GetDocumentByPath(doc.DM_FullPath()) : null;
        }

        /// <summary>
        /// Loads <see cref="IPCB_Board"/> instance by <see cref="IServerDocument"/> instance.
        /// </summary>
        /// <param name="document">The <see cref="IServerDocument"/> instance.</param>
        /// <returns><see cref="IPCB_Board"/> instance.</returns>
        internal static IPCB_Board GetBoardFromDocument(IServerDocument document)
        {
            if (document == null || PCB.GlobalVars.PCBServer == null)
            {
                return null;
            }

            // The kind is compared case-insensitively here, while IsPcbDocument compares it
            // exactly.
            return string.Equals(document.GetKind(), "PCB", StringComparison.OrdinalIgnoreCase)
                ? PCB.GlobalVars.PCBServer.LoadPCBBoardByPath(document.GetFileName())
                : null;
        }

        /// <summary>
        /// Gets schematic documents.
        /// </summary>
        internal static IEnumerable<IDocument> GetSchematicDocuments(IProject project)
        {
            // ToArray forces the loading and compile in GetLoadedDocuments to run now, once, and
            // not on each enumeration.
            return GetLoadedDocuments(project).Where(IsSchDocument).ToArray();
        }

        /// <summary>
        /// Gets loaded documents.
        /// </summary>
        /// <returns>The <see cref="IDocument"/> instance.</returns>
        private static IEnumerable<IDocument> GetLoadedDocuments(IProject project)
        {
            int logicalDocumentCount = project.DM_LogicalDocumentCount();

            // If schematic document loaded, the project should be compiled
            bool schDocLoaded = false;
            List<IDocument> documents = new List<IDocument>();
            for (int i = 0; i < logicalDocumentCount; i++)
            {
                IDocument currentDocument = project.DM_LogicalDocuments(i);
                documents.Add(currentDocument);
                var isPcbDocument = IsPcbDocument(currentDocument);
                var isSchDocument = IsSchDocument(currentDocument);

                if (isSchDocument)
                {
                    schDocLoaded = true;
                }

                if ((isPcbDocument || isSchDocument) && !currentDocument.DM_DocumentIsLoaded())
                {
                    currentDocument.DM_LoadDocument();
                }
            }

            // Only schematic projects are compiled, and only when needed, with the messages panel
            // suppressed.
            if (schDocLoaded && project.DM_NeedsCompile())
            {
                string parameters = "Action=Compile|ObjectKind=FocusedProject|SuppressMessagesPanel=True";
                // The compile targets the focused project, which may differ from the project
                // passed in.
                GlobalVars.Client.GetCommandLauncher().LaunchCommand("WorkspaceManager:Compile", ref parameters, null);
            }

            return documents;
        }

        private static bool IsPcbDocument(IDocument document) => document.DM_DocumentKind() == "PCB";

        private static bool IsSchDocument(IDocument document) => document.DM_DocumentKind() == "SCH";

        /// <summary>
        /// Gets project by <see cref="IPCB_Board"/> instance.
        /// </summary>
        /// <param name="board">The <see cref="IPCB_Board"/> instance.</param>
        /// <returns>The <see cref="IProject"/> instance.</returns>
        internal static IProject GetProjectByDocumentName(IPCB_Board board)
        {
            return GetProjectByFilePath(board.GetState_FileName());
        }

        /// <summary>
        /// Gets project by document file path.
        /// </summary>
        /// <param name="filePath">File path.</param>
        /// <returns>The <see cref="IProject"/> instance.</returns>
        internal static IProject GetProjectByFilePath(string filePath)
        {
            // Null when there is no workspace, the path is not in it, or the document has no
            // project.
            return GlobalVars.Client.GetDXPWorkspace()?.DM_GetDocumentFromPath(filePath)?.DM_Project() as IProject;
        }

        public static void ReportHintMessage(string source, string message)
        {
            ReportMessageImpl(source, message, Severity.Hint);
        }

        public static void ReportWarningMessage(string source, string message)
        {
            ReportMessageImpl(source, message, Severity.Warning);
        }

        public static void ReportErrorMessage(string source, string message)
        {
            ReportMessageImpl(source, message, Severity.Error);
        }

        private static void ReportMessageImpl(string source, string message, Severity severity)
        {
            var workspace = GlobalVars.Client?.GetDXPWorkspace() as IWorkspace;
            // With no workspace or messages manager the message is dropped without error.
            if (workspace?.DM_MessagesManager() == null)
            {
                return;
            }

            // Both arrays are indexed by the Severity value, so their order must match the enum;
            // Warning (2) gives "[Warning]" with icon 73.
            string[] messageSources = { "[Error]", "[Fatal Error]", "[Warning]", "[Hint]", "[Info]" };
            int[] messageIcons = { 74, 74, 73, 72, 72 };

            workspace.DM_MessagesManager().AddMessage(messageSources[Convert.ToInt32(severity)], message, "SI Analyzer by Keysight", source, string.Empty, string.Empty, messageIcons[Convert.ToInt32(severity)], false, string.Empty, string.Empty);
        }

        /// <summary>
        /// Opens document.
        /// </summary>
        /// <param name="kind">Document kind.</param>
        /// <param name="path">Document path.</param>
        /// <returns>The <see cref="IServerDocument"/> instance.</returns>
        public static IServerDocument OpenDocument(string kind, string path)
        {
            return GlobalVars.Client.OpenDocument(kind, path);
        }

        /// <summary>
        /// Closes document.
        /// </summary>
        /// <param name="serverDocument">The <see cref="IServerDocument"/> instance.</param>
        public static void CloseDocument(IServerDocument serverDocument)
        {
            GlobalVars.Client.CloseDocument(serverDocument);
        }

        /// <summary>
        /// Gets item from the item collection.
        /// </summary>
        /// <typeparam name="T">Item type.</typeparam>
        /// <param name="count">Collection count.</param>
        /// <param name="itemProvider">Delegate to getting item.</param>
        /// <returns>Item.</returns>
        private static IEnumerable<T> GetEnumerable<T>(int count, Func<int, T> itemProvider)
        {
            return Enumerable.Range(0, count).Select(itemProvider);
        }

        /// <summary>
        /// Gets the version control manager.
        /// </summary>
        public static IVcsManager VcsManager
        {
            get
            {
                // The lookup is repeated on each access until a manager is found, then cached for
                // the rest of the process.
                if (vcsManager == null && GlobalVars.Client != null)
                {
                    object module = GlobalVars.Client.GetServerModuleByName("VersionControl");
                    if (module != null)
                    {
                        vcsManager = module as IVcsManager;
                    }
                }

                return vcsManager;
            }
        }

        /// <summary>
        /// The member order is the index into the prefix and icon arrays in ReportMessageImpl;
        /// reordering changes the reported labels.
        /// </summary>
        private enum Severity
        {
            Error,
            FatalError,
            Warning,
            Hint,
            Info,
        }

        public enum CloundVaultConnectionStatus
        {
            PortalNotAdded,
            NotLoggedIn,
            SessionNotFound,
            VaultNotFound,
            VaultDisabled,
            Connected,
        }

        public struct VaultConnectionResult
        {
            public IEDMS_Vault Vault { get; private set; }

            public CloundVaultConnectionStatus Status { get; private set; }

            public bool IsConnected => Status == CloundVaultConnectionStatus.Connected;

            /// <summary>
            /// Chains to this() so the auto-property backing fields are assigned before the setters
            /// run.
            /// </summary>
            public VaultConnectionResult(
                CloundVaultConnectionStatus status,
                IEDMS_Vault vault)
                : this()
            {
                Status = status;
                Vault = vault;
            }

            /// <summary>
            /// Used for every status with no vault, so Vault is null unless a vault was given.
            /// </summary>
            public VaultConnectionResult(
                CloundVaultConnectionStatus status)
                : this(status, null)
            {
            }
        }

        private static IVcsManager vcsManager;
    }
}
