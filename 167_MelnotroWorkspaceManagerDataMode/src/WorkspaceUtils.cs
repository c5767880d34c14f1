/*
 * Gathers static helpers that the workspace data model uses for server and vault access, ERC
 * violation rules, messages and panels, and path strings. GetProjectsService and
 * GetOrCreateSharedVcsDesignVault both rely on GetSharedProjectServiceInfo. That method resolves a
 * subject GUID, obtains an access token and a service URL from the share manager, and flags
 * access-denied errors. The description, default-level and group helpers all route through
 * GetViolationTypeInformation, so unsupported or removed error kinds report No Report as their
 * default level. Panel helpers drive the client by sending text commands through the message
 * router. The only shared state is the random generator used for IDs.
 */
using System;
using System.Linq;
using RT_ClientServerInterface;
using RT_VcsInterfaces;
using RT_Workspace;
using WS_BasicDeclarations;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal static class WorkspaceUtils
    {
        /// <summary>
        /// Shared by every GenerateNewUniqueId call and locked there, because Random is not
        /// thread-safe.
        /// </summary>
        private static readonly Random sRandom = new Random();

        /// <summary>
        /// Get vault GUID directly using the vault from DXPServerManager
        /// </summary>
        public static string EnterpriseVaultGUID()
        {
            // An empty string, not null, signals that the server manager or the enterprise vault
            // is unavailable.
            var eDxpServerManager = DXP.Edms.GetDxpServerManager();
            if (eDxpServerManager == null)
            {
                return string.Empty;
            }
            var enterpriseVault = eDxpServerManager.GetEnterpriseVault();
            if (enterpriseVault == null)
            {
                return string.Empty;
            }
            return enterpriseVault.GetVaultGUID();
        }

        /// <summary>
        /// Get the name of the Enterprise vault
        /// </summary>
        public static string EnterpriseVaultName()
        {
            // Mirrors EnterpriseVaultGUID but returns the vault's HRID. It also returns an empty
            // string when the manager or vault is missing.
            var eDxpServerManager = DXP.Edms.GetDxpServerManager();
            if (eDxpServerManager == null)
            {
                return string.Empty;
            }
            var enterpriseVault = eDxpServerManager.GetEnterpriseVault();
            if (enterpriseVault == null)
            {
                return string.Empty;
            }
            return enterpriseVault.GetHRID();
        }

        /// <summary>
        /// Get ERC violation type information (localized description and default level are included)
        /// </summary>
        public static TViolationTypeDescription GetViolationTypeInformation(TErrorKind errorKind)
        {
            // The returned description is adjusted below before callers see it. The Description
            // and Group helpers therefore receive the same object as the level helper.
            TViolationTypeDescription eRCViolationTypeInformation = EDP.GlobalVars.ProductFeatures.GetWSMFeatures().GetERCViolationTypeInformation(errorKind);
            if (!eRCViolationTypeInformation.Supported || ShouldErrorKindBeIgnored(errorKind))
            {
                // Only the default level is overridden. Description and group are left as the
                // product features returned them.
                eRCViolationTypeInformation.DefaultLevel = TErrorLevel.eErrorLevelNoReport;
            }
            return eRCViolationTypeInformation;
        }

        /// <summary>
        /// Get ERC violation type description, automatically localized
        /// </summary>
        public static string GetViolationTypeDescription(TErrorKind errorKind)
        {
            return GetViolationTypeInformation(errorKind).Description;
        }

        /// <summary>
        /// Get ERC violation type default error level, considers restrictions: if error type isn't supported, default level = No Report
        /// </summary>
        public static TErrorLevel GetViolationTypeDefaultLevel(TErrorKind errorKind)
        {
            return GetViolationTypeInformation(errorKind).DefaultLevel;
        }

        /// <summary>
        /// Should the ERC violation type be ignored?
        /// </summary>
        public static bool ShouldErrorKindBeIgnored(TErrorKind errorKind)
        {
            // Membership in the removed-kinds set is the only test. It is applied on top of the
            // product's Supported flag in GetViolationTypeInformation.
            return RT_Workspace.Consts.cErrorKindSetRemoved.Contains(errorKind);
        }

        /// <summary>
        /// Does the given document belong to the given project, and is under version control?
        /// </summary>
        public static bool DocumentIsUnderVCS(IVcsProject aVcsProject, string aDocFullPath)
        {
            if (aVcsProject == null)
            {
                return false;
            }
            // A null project counts as not under version control. Otherwise any non-empty local
            // status set for the path counts as controlled.
            return !EDP.RtVcsUtils.IsEmptySet(aVcsProject.GetLocalStatus(aDocFullPath));
        }

        /// <summary>
        /// The error level picks both the label text and the icon index from parallel lookup
        /// tables, so every level used must have an entry in both. The message is always attributed
        /// to the "WorkspaceManager" source.
        /// </summary>
        public static void AddErrorMessage(string aMessage, string aDocument = "", TErrorLevel aErrorLevel = TErrorLevel.eErrorLevelError, bool aForceShowMessage = true)
        {
            IDXPMessagesManager messagesManager = BasicUtils.TheWorkspace.MessagesManager;
            if (messagesManager == null)
            {
                return;
            }

            messagesManager.AddMessage(RT_ClientServerInterface.Consts.cErrorLevelStrings[aErrorLevel], aMessage, "WorkspaceManager", aDocument, string.Empty, string.Empty, RT_ClientServerInterface.Consts.cImageIndex_ErrorLevels[aErrorLevel], false, string.Empty, string.Empty);
            if (aForceShowMessage)
            {
                // A null project is passed so the current project is left unchanged. The send path
                // is used rather than the post path.
                BringPanelToFront((IProject)null, TPanelKind.ePanel_MessageList, false);
            }
        }

        /// <summary>
        /// The project is made current before the panel lookup. This happens even when the panel is
        /// not found afterwards.
        /// </summary>
        public static void BringPanelToFront(IProject project, TPanelKind panelKind, bool aUsePostCommand = false)
        {
            if (BasicUtils.TheWorkspace == null)
            {
                return;
            }
            if (project != null)
            {
                project.DM_SetAsCurrentProject();
            }
            IServerView serverView = BasicUtils.TheWorkspace.FindServerView(panelKind);
            if (serverView == null)
            {
                return;
            }
            string aViewName = "Client:CustomizeResources";
            // The panel is identified by the server view's own name. For example, a view named
            // "Messages" yields "ObjectKind=Panel|Action=Show|Id=Messages".
            string aCmdLine = "ObjectKind=Panel|Action=Show|Id=" + serverView.GetViewName();
            if (aUsePostCommand)
            {
                DXP.Utils.MessageRouterPostCommandToModule(aViewName, ref aCmdLine, (IServerDocumentView)null);
            }
            else
            {
                DXP.Utils.MessageRouterSendCommandToModule(aViewName, ref aCmdLine, (IServerDocumentView)null);
            }
        }

        /// <summary>
        /// Generic method to get the enum value in a friendly string format for us in storage
        /// </summary>
        public static string GetErrorKindEnumNameForStore(TErrorKind aErrorKind)
        {
            // Two kinds get fixed names. Every other kind is stored as "Type" plus its numeric
            // value plus one, so a kind whose value is 4 is stored as "Type5".
            return aErrorKind switch
            {
                TErrorKind.ecChannelAlternate => "MultiChannelAlternate",
                TErrorKind.ecAlternateItemFail => "AlternateItemFail",
                _ => "Type" + ((int)(aErrorKind + 1)).ToString(),
            };
        }

        /// <summary>
        /// Only the upper triangle, including the diagonal, is visited. Each result is written to
        /// both [row, column] and [column, row], keeping the matrix symmetric. The array must span
        /// indices from eCC_PinInput through eCC_UnConnected on both dimensions.
        /// </summary>
        public static void SetConnectionPairArrayFromString(ref bool[,] aCCArray, string aString)
        {
            for (TConnectionCode rowCode = TConnectionCode.eCC_PinInput; rowCode <= TConnectionCode.eCC_UnConnected; rowCode++)
            {
                for (TConnectionCode columnCode = rowCode; columnCode <= TConnectionCode.eCC_UnConnected; columnCode++)
                {
                    bool inString = IsConnectionPairInString(rowCode, columnCode, aString);
                    aCCArray[(int)rowCode, (int)columnCode] = inString;
                    aCCArray[(int)columnCode, (int)rowCode] = inString;
                }
            }
        }

        /// <summary>
        /// Unlike the overload above, this one writes only the pairs found in the string, setting
        /// them to value. Every other cell keeps its current contents, so repeated calls can build
        /// up a matrix.
        /// </summary>
        public static void SetConnectionPairArrayFromString(ref bool[,] aCCArray, string aString, bool value)
        {
            for (TConnectionCode rowCode = TConnectionCode.eCC_PinInput; rowCode <= TConnectionCode.eCC_UnConnected; rowCode++)
            {
                for (TConnectionCode columnCode = rowCode; columnCode <= TConnectionCode.eCC_UnConnected; columnCode++)
                {
                    if (IsConnectionPairInString(rowCode, columnCode, aString))
                    {
                        aCCArray[(int)rowCode, (int)columnCode] = value;
                        aCCArray[(int)columnCode, (int)rowCode] = value;
                    }
                }
            }
        }

        private static bool IsConnectionPairInString(TConnectionCode aCode1, TConnectionCode aCode2, string aString)
        {
            string pairName = StringFromConnectionPair(aCode1, aCode2);
            string reversedPairName = StringFromConnectionPair(aCode2, aCode1);
            // Both orderings are tested without regard to case, so a pair can be written in the
            // string in either order.
            return aString.Contains(pairName, StringComparison.OrdinalIgnoreCase) || aString.Contains(reversedPairName, StringComparison.OrdinalIgnoreCase);
        }

        public static string StringFromConnectionPair(TConnectionCode aCode1, TConnectionCode aCode2)
        {
            // Produces the short name of each code joined by an underscore. This is the text that
            // IsConnectionPairInString searches for.
            return $"{RT_Workspace.Consts.cConnectionCodeShortStrings[aCode1]}_{RT_Workspace.Consts.cConnectionCodeShortStrings[aCode2]}";
        }

        public static string GenerateNewUniqueId()
        {
            string uniqueId = null;
            // Eight iterations (0 to 7) give an eight-character ID.
            for (int i = 0; i <= 7; i++)
            {
                int aSeed;
                lock (sRandom) aSeed = sRandom.Next(25); // net48: no Random.Shared
                // The values 0 to 24 map to character codes 65 to 89, the letters 'A' to 'Y'.
                uniqueId += (char)(aSeed + 65);
            }
            return uniqueId;
        }

        /// <summary>
        /// Get projects service endpoint
        /// </summary>
        public static Rt_EDMS.IEDMS_ManagedProjectsService GetProjectsService(string aServerGUID, string aProjectGUID, bool aIsSharedProject)
        {
            // Uses no preset subject GUID and access level 1, and discards the access-denied flag.
            return GetProjectsService(aServerGUID, aProjectGUID, aIsSharedProject, string.Empty, 1, out _);
        }

        /// <summary>
        /// Get projects service endpoint using given session id or subject GUID.
        /// </summary>
        public static Rt_EDMS.IEDMS_ManagedProjectsService GetProjectsService(string aServerGUID, string aProjectGUID, bool aIsSharedProject, string aSubjectGUID, int aAccessLevel, out bool aIsAccessDenied)
        {
            // Set first, so every early return reports "not denied" unless the shared path below
            // overwrites it.
            aIsAccessDenied = false;
            if (string.IsNullOrEmpty(aServerGUID) || string.IsNullOrEmpty(aProjectGUID))
                return null;

            var dxpServerManager = DXP.Edms.GetDxpServerManager();
            if (dxpServerManager == null)
                return null;

            if (aIsSharedProject)
            {
                string serviceURL, sessionID;
                // Shared projects get a custom service built from the resolved URL and token. If
                // the share manager or portal is missing, GetSharedProjectServiceInfo throws and
                // the exception reaches the caller.
                if (GetSharedProjectServiceInfo(aServerGUID, aProjectGUID, "PROJECTS", aSubjectGUID, aAccessLevel, out serviceURL, out sessionID, out aIsAccessDenied))
                    return dxpServerManager.CreateCustomProjectsService(serviceURL, sessionID);
            }
            else
            {
                // Non-shared projects are served only by the signed-in enterprise vault, and only
                // when that vault's GUID matches aServerGUID.
                if (!string.IsNullOrEmpty(dxpServerManager.GetSessionID()) && dxpServerManager.GetEnterpriseVault() != null && DXP.StringUtils.SameText(dxpServerManager.GetEnterpriseVault().GetVaultGUID(), aServerGUID))
                    return dxpServerManager.GetProjectsService();
            }
            return null;
        }

        public static void ShowProjectPermissionError(string aProjectName = "")
        {
            string message;
            if (!string.IsNullOrEmpty(aProjectName))
            {
                // With a name the message reads "open project NAME". Without one it reads "open
                // this project." The rest of the text is the same.
                message = $"You do not have permission to open {("project " + aProjectName)}\nTo obtain permissions, please, contact the administrator or owner of the project";
            }
            else
            {
                message = $"You do not have permission to open {"this project."}\nTo obtain permissions, please, contact the administrator or owner of the project";
            }

            DXP.Utils.ShowError(message);
        }

        public static string GetRepositoryFullGUID(string aRepositoryGUID, string aServerGUID, bool aIsShared)
        {
            // Shared repositories are keyed by the server GUID, an underscore, then the repository
            // GUID. For example, repository "R1" on server "S1" becomes "S1_R1". Non-shared
            // repositories, or those with no server GUID, keep the bare GUID.
            string fullGUID = aRepositoryGUID;
            if (aIsShared && !string.IsNullOrEmpty(aServerGUID))
            {
                fullGUID = aServerGUID + "_" + fullGUID;
            }
            return fullGUID;
        }

        /// <summary>
        /// Add shared VCS repository to VCS manager if not already exist.
        /// Gets an existing vault with the specified GUID, or creates a new one if necessary.
        /// </summary>
        public static IVcsDesignVault GetOrCreateSharedVcsDesignVault(string aRepositoryGUID, string aServerGUID, string aProjectGUID, string aWorkingDirectory)
        {
            IVcsManager vcsManager = null;
            // Without a VCS manager that also implements the project-commands interface, nothing
            // can be looked up or registered.
            if (!EDP.RtVcsUtils.GetVCSManager(ref vcsManager) || !(vcsManager is IVcsBasedProjectCommands iProjectCommands))
            {
                return null;
            }

            string fullGUID = GetRepositoryFullGUID(aRepositoryGUID, aServerGUID, true);
            var designVault = iProjectCommands.GetDesignVaultByGUID(fullGUID);
            if (designVault != null)
            {
                return designVault;
            }
            // On this and each later failure, designVault is still null, so null is what gets
            // returned.
            if (!GetSharedProjectServiceInfo(aServerGUID, aProjectGUID, "VCSSERVICE", string.Empty, 1, out var aServiceURL, out var aSessionID, out _))
            {
                return designVault;
            }
            // The remote repository is fetched by its bare GUID. Below, it is registered locally
            // under the server-prefixed GUID, so later lookups find it through the fast path
            // above.
            Rt_EDMS.IVCSRepository customSharedVCSRepository = DXP.Edms.GetDxpServerManager().GetCustomSharedVCSRepository(aServiceURL, aSessionID, aRepositoryGUID);
            if (customSharedVCSRepository == null)
            {
                return designVault;
            }
            bool added = iProjectCommands.AddVCSRepository(DXP.StringUtils.Unnull(customSharedVCSRepository.GetName()), DXP.StringUtils.Unnull(customSharedVCSRepository.GetPath()), fullGUID, aWorkingDirectory, customSharedVCSRepository.GetProvider(), TCreateKind.ckOpen, customSharedVCSRepository.GetKind());
            if (!added)
            {
                return designVault;
            }
            // The lookup is repeated after a successful add, because AddVCSRepository reports only
            // success and does not return the vault.
            designVault = iProjectCommands.GetDesignVaultByGUID(fullGUID);
            if (designVault == null)
            {
                return designVault;
            }
            // Provider options are saved only when a new vault has just been added.
            designVault.GetProvider()?.SaveOptions();
            return designVault;
        }

        public static bool GetSharedProjectServiceInfo(string aServerGUID, string aProjectGUID, string aServiceType, string aSubjectGUID, int aAccessLevel, out string aServiceURL, out string aSessionID, out bool aIsAccessDenied)
        {
            aServiceURL = string.Empty;
            aSessionID = string.Empty;
            aIsAccessDenied = false;

            var dxpServerManager = DXP.Edms.GetDxpServerManager();
            if (dxpServerManager == null)
            {
                // A missing server manager, share manager or portal throws. A missing session
                // handle, by contrast, just returns false.
                throw new Exception("DXPServerManager is not available");
            }

            var shareManager = dxpServerManager.GetShareManager();
            if (shareManager == null)
            {
                throw new Exception("ShareManager is not available");
            }

            var portal = DXP.GlobalVars.Portal;
            if (portal == null)
            {
                throw new Exception("Portal is not available");
            }
            if (string.IsNullOrEmpty(portal.SessionHandle()))
            {
                return false;
            }

            string subjectGUID = aSubjectGUID;
            // A caller-supplied subject GUID skips the lookup. Otherwise the subject is resolved
            // from the project GUID, and an empty result ends the call with the access-denied flag
            // taken from the error text.
            if (string.IsNullOrEmpty(subjectGUID))
            {
                string errorKind, errorMessage;
                subjectGUID = shareManager.GetSubjectGUIDByOriginalGUIDWithError(portal.SessionHandle(), aProjectGUID, out errorKind, out errorMessage);
                if (string.IsNullOrEmpty(subjectGUID))
                {
                    aIsAccessDenied = CheckIsAccessDenied(errorMessage);
                    return false;
                }
            }

            string part;
            string errorKind2, errorMessage2;
            // The token obtained for the requested access level becomes the session ID, but only
            // if a service URL is also found.
            part = shareManager.GetTokenByAccessLevelWithError(portal.SessionHandle(), aServerGUID, subjectGUID, aAccessLevel, out errorKind2, out errorMessage2);
            if (string.IsNullOrEmpty(part))
            {
                aIsAccessDenied = CheckIsAccessDenied(errorMessage2);
                return false;
            }

            aServiceURL = shareManager.GetServiceURL(aServerGUID, aServiceType);
            // If no URL exists for this service type, the method returns false and aSessionID
            // stays empty even though a token was obtained.
            bool result = !string.IsNullOrEmpty(aServiceURL);
            if (result)
            {
                aSessionID = part;
            }
            return result;
        }

        private static bool CheckIsAccessDenied(string aErrorMessage)
        {
            // The match is a case-insensitive substring match, so "Error: Access Denied for user"
            // counts as denied.
            return aErrorMessage.Contains("access denied", StringComparison.OrdinalIgnoreCase);
        }

        public static string ToFolderPath(string aText)
        {
            char[] forbiddenChars = "<>|\"/*?:".ToCharArray();
            string folderPath = aText;
            char[] characters = aText.ToCharArray();
            // Each forbidden character found triggers a replacement of all its occurrences in the
            // result. For example, "a/b:c" becomes "a_b_c". aText must not be null.
            for (int i = 0; i < characters.Length; i++)
            {
                char character = characters[i];
                if (forbiddenChars.Contains(character))
                {
                    folderPath = folderPath.Replace(character, '_');
                }
            }

            return folderPath;
        }

        public static string GetDocumentRelatedSpecialStringName(string aSpecialString, string aProjectPath, string aDocumentFilePath)
        {
            if (string.IsNullOrEmpty(aSpecialString) || string.IsNullOrEmpty(aProjectPath) || string.IsNullOrEmpty(aDocumentFilePath))
            {
                return string.Empty;
            }

            // The document must lie under the project path (compared without regard to case) and
            // must not equal it. Otherwise the result is empty.
            if (!aDocumentFilePath.StartsWith(aProjectPath, StringComparison.OrdinalIgnoreCase) || DXP.StringUtils.SameText(aProjectPath, aDocumentFilePath))
            {
                return string.Empty;
            }

            // Appends the part of the document path after the project prefix. For example, "X",
            // "C:\P\" and "C:\P\Sch\a.SchDoc" give "X_Sch\a.SchDoc".
            return aSpecialString + "_" + aDocumentFilePath[aProjectPath.Length..];
        }

        public static RT_ProjectDialogs.IProjectDialogsFactory GetProjectDialogsFactory()
        {
            // The plugin assembly is loaded from the client's special system folder on every call.
            var asm = System.Reflection.Assembly.LoadFrom(System.IO.Path.Combine(DXP.GlobalVars.ClientAPI.SpecialFolder_MelnotroSystem(), "Melnotro.ProjectDialogs.Plugin.dll"));
            // If the type is absent, GetType returns null and CreateInstance throws before this
            // check. A type that exists but does not implement the factory interface raises the
            // explicit exception below.
            if (Activator.CreateInstance(asm.GetType("Melnotro.ProjectDialogs.Plugin.Factory")) is not RT_ProjectDialogs.IProjectDialogsFactory result)
                throw new Exception("Cannot get ProjectDialogsFactory");
            return result;
        }

        /// Get ERC violation type group
        public static TErrorGroup GetViolationTypeGroup(TErrorKind errorKind)
        {
            // Runs the full information lookup, as the description and level helpers do.
            return GetViolationTypeInformation(errorKind).Group;
        }

        /// Send a message to Workspace Panel to show itself.
        public static void ShowWorkspaceView()
        {
            if (BasicUtils.TheWorkspace != null)
            {
                string aViewName = "Client:CustomizeResources";
                // Unlike BringPanelToFront, the panel Id is fixed here and no server view lookup
                // is made.
                string aCmdLine = "ObjectKind=Panel|Action=Show|Id=Workspace";
                DXP.Utils.MessageRouterSendCommandToModule(aViewName, ref aCmdLine, (IServerDocumentView)null);
            }
        }

        /// <summary>
        /// Send command to VersionControl Panel to refresh its project object.
        /// </summary>
        public static void SendRefreshVCSProjectCommand()
        {
            // There is no workspace check here, unlike ShowWorkspaceView. The command goes
            // directly to the version control module.
            DXP.Utils.MessageRouterSendCommandToModule("VersionControl:VersionControl", "ObjectKind=FocusedProject|Action=RefreshProject", (IServerDocumentView)null);
        }
    }
}
