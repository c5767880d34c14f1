/*
 * Tracks the current user's workspace connections, operator identity and feature or license
 * availability for comments, and classifies a project's connection state. The constructor
 * subscribes to the comment app service. Connection and workspace events rebuild a cached list of
 * on-prem servers and cloud workspaces, clear the per-document-kind license cache, and then raise
 * AvailableWorkspaceConnectionsLoaded. Operator changes re-read the cached organization and
 * operator GUIDs. Manager access goes through lazy wrappers that yield null until the underlying
 * manager exists. GetState combines the cached list with login and server state to pick a
 * ConnectionState.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Comments.Contracts;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.Contracts.Services;
using Melnotro.Comments.Helpers;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Dxp.Classes;
using DXP;
using Rt_EDMS;

namespace Melnotro.Comments.ServerModule.Services
{
    public class UserConnectionsProvider : IUserConnectionsProvider
    {
        /// <summary>
        /// Property names passed to DxpHelper.GetPRT_GlobalServiceUrl by GetGlobalIDsServiceUrl and
        /// GetSharingServiceUrl.
        /// </summary>
        private const string IDSServiceUrlPrtName = "IdentityServiceURL";
        private const string SharingServiceUrlPrtName = "SharingServiceURL";
        private readonly Lazy<IEDMS_AFSManager> afsManagerLazy;
        private readonly Lazy<IEDMS_DXPServerManager> dxpManagerLazy;
        /// <summary>
        /// Shared out target for IsCommentsFeatureAvailableForDocument; it holds the state from the
        /// most recent cache miss, not from the latest call.
        /// </summary>
        private string commentsFeatureState;

        /// <summary>
        /// Once the lazy is created its cached Value is returned without probing again. Before
        /// that, the manager is probed first, so Value is forced only when GetAFSManager will
        /// succeed.
        /// </summary>
        private IEDMS_AFSManager EDMS_AFSManager => afsManagerLazy.IsValueCreated || EDP.Utils.GetAFSManager() != null ? afsManagerLazy.Value : null;
        /// <summary>
        /// Same guard as EDMS_AFSManager, here for the DXP server manager used for user info and
        /// license features.
        /// </summary>
        private IEDMS_DXPServerManager EDMS_DXPServerManager => dxpManagerLazy.IsValueCreated || Edms.GetDxpServerManager() != null ? dxpManagerLazy.Value : null;
        /// <summary>
        /// Raised at the end of every list refresh, including when the refresh leaves the list
        /// empty.
        /// </summary>
        public event EventHandler AvailableWorkspaceConnectionsLoaded;

        //Contains list of available workspace connections after a successful login.
        private readonly List<WorkspaceConnectionInfo> availableWorkspaceConnections = new List<WorkspaceConnectionInfo>();

        //Current operator info;
        private string organizationGuid;
        private string operatorGuid;

        public UserConnectionsProvider(ICommentAppService commentAppService)
        {
            // Both factories throw when the manager is missing. The properties only read Value once
            // the manager exists, so while it is missing they return null for the ?. checks.
            afsManagerLazy = new Lazy<IEDMS_AFSManager>(GetAFSManager);
            dxpManagerLazy = new Lazy<IEDMS_DXPServerManager>(GetDXPServerManager);
            //Order of subscription is important.
            commentAppService.PortalConnectionChanged += OnAccountConnectionChaged;
            commentAppService.ServerConnectionChanged += OnAccountConnectionChaged;
            commentAppService.OperatorChanged += OnOperatorChanged;
            commentAppService.WorkspacesLoaded += OnWorkspacesLoaded;
        }

        private void OnOperatorChanged(object sender, Comments.Contracts.Events.OperatorChangedArgs e)
        {
            RefreshOperatorInfo();
        }

        /// <summary>
        /// Either GUID becomes null when GlobalVars.Portal or its current operator is absent.
        /// </summary>
        private void RefreshOperatorInfo()
        {
            organizationGuid = GlobalVars.Portal?.CurrentOperator()?.GetAccountGUID();
            operatorGuid = GlobalVars.Portal?.OperatorGUID();
        }

        /// <summary>
        /// Shared by the portal and server connection events. The operator GUIDs are re-read only
        /// on disconnect; on connect they are left to OnOperatorChanged.
        /// </summary>
        private void OnAccountConnectionChaged(object sender, Comments.Contracts.Events.ConnectionChangedArgs e)
        {
            RefreshAvailableWorkspaceConnectionList();
            if (!e.IsConnected)
            {
                RefreshOperatorInfo();
            }
            // License results depend on the current user's allowed features, so cached per-kind
            // answers are dropped whenever the connection changes.
            commentsLicensedForDocumentKind.Clear();
        }

        private void OnWorkspacesLoaded(object sender, EventArgs e)
        {
            RefreshAvailableWorkspaceConnectionList();
            commentsLicensedForDocumentKind.Clear();
        }

        /// <summary>
        /// The list is cleared first, so when workspaces are not loaded it ends empty and GetState
        /// reports NoWorkspace rather than stale entries. On-prem servers are keyed by vault GUID
        /// and cloud workspaces by subscription GUID; GetWorkspaceConnectionInfo matches on that
        /// key.
        /// </summary>
        private void RefreshAvailableWorkspaceConnectionList()
        {

            availableWorkspaceConnections.Clear();
            if (IsWorkspacesLoaded)
            {
                IEnumerable<WorkspaceConnectionInfo> onPremServers = GetAfsServers().Select(a =>
                        new WorkspaceConnectionInfo(a.GetHRID(), a.GetVaultGUID(), WorkspaceConnectionType.OnPrem));
                IEnumerable<WorkspaceConnectionInfo> cloudWorkspaces = GetCloudWorkspaces()
                    .Select(c => new WorkspaceConnectionInfo(c.GetName(), c.GetSpaceSubscriptionGuid(), WorkspaceConnectionType.Cloud, c.GetHostingUrl()));
                availableWorkspaceConnections.AddRange(onPremServers);
                availableWorkspaceConnections.AddRange(cloudWorkspaces);
            }
            AvailableWorkspaceConnectionsLoaded?.Invoke(this, new EventArgs());
        }


        /// <summary>
        /// Returns the live list itself, so callers see it cleared and refilled in place by later
        /// events.
        /// </summary>
        public IEnumerable<IWorkspaceConnectionInfo> GetAvailableWorkspaceConnectionsInfo()
        {
            return availableWorkspaceConnections;
        }

        /// <summary>
        /// False when there is no enterprise vault or the AFS manager is not yet available.
        /// </summary>
        public bool IsCurrentConnectionWorkspace
        {
            get
            {
                IEDMS_Vault enterpriseVault = DxpHelper.GetEnterpriseVault();
                return enterpriseVault != null && EDMS_AFSManager?.IsWorkspace(enterpriseVault) == true;
            }
        }

        /// <summary>
        /// Null when no enterprise vault is available.
        /// </summary>
        public string GetConnectedWorkspaceGuid()
        {
            IEDMS_Vault enterpriseVault = DxpHelper.GetEnterpriseVault();
            return enterpriseVault?.GetVaultGUID();
        }

        public string GetFocusedProjectVaultHRID()
        {
            RT_ClientServerInterface.IDXPProject focusedManagedProject = DxpHelper.GetFocusedProject();
            return focusedManagedProject?.DM_VaultHRID();
        }

        public string GetFreeDocumentsProjectID()
        {
            return DxpHelper.GetFreeDocumentsProjectID();
        }

        /// <summary>
        /// False whenever the AFS manager is not available, regardless of the vault found.
        /// </summary>
        public bool GetIsWorkspace(string vaultGuid)
        {
            IEDMS_Vault workspace = Helpers.EdpHelper.GetInstalledVaultByGUID(vaultGuid);
            return EDMS_AFSManager?.IsWorkspace(workspace) == true;
        }

        public string GetWorkspaceHRID(string vaultGuid)
        {
            IEDMS_Vault workspace = Helpers.EdpHelper.GetInstalledVaultByGUID(vaultGuid);
            return workspace?.GetHRID();
        }

        /// <summary>
        /// The HashSet collapses a shared ID, and the filter drops null or empty ones. For example,
        /// server "a1" and portal "a1" give ["a1"]; server null and portal "p2" give ["p2"].
        /// </summary>
        public string[] GetLoggedInUserIDs()
        {
            IEnumerable<string> onPremisesId = new HashSet<string> { GetServerUserID(), GetPortalUserID() }.Where(id => !string.IsNullOrEmpty(id));
            return onPremisesId.ToArray();
        }

        public string GetGlobalSessionID()
        {
            return DxpHelper.GetGlobalSessionID();
        }

        /// <summary>
        /// Cached value from the last RefreshOperatorInfo; null until an operator change or a
        /// disconnect has run it.
        /// </summary>
        public string GetLoggedInUserOrganizationID()
        {
            return organizationGuid;
        }

        public bool IsInvitationFeatureSupported => DxpHelper.IsVaultFeatureSupported("InvitationSupport");

        /// <summary>
        /// Needs both the vault capability and the Melnotro_AFS_Tasks_Basic license feature.
        /// </summary>
        public bool IsLightWeightTasksFeatureAvailable => DxpHelper.IsVaultFeatureSupported("LightWeightTasksSupport") && 
                                                          IsLicenseFeatureEnabled("Melnotro_AFS_Tasks_Basic", out _);

        public bool IsGeneralTasksFeatureAvailable => DxpHelper.IsVaultFeatureSupported("GeneralTasksSupport");

        public bool IsCommentsExportFeatureAvailable => IsLicenseFeatureEnabled("Melnotro_AFS_Audit_Export_Comments", out _);

        public bool IsDesignReviewFeatureAvailable => IsLicenseFeatureEnabled("Melnotro_AFS_DesignReview", out _);

        public bool IsCommentsFeatureSupported => DxpHelper.IsVaultFeatureSupported("Comments20Support");

        public bool IsCommentImagesFeatureSupported => DxpHelper.IsVaultFeatureSupported("CommentsImagesSupport");

        public bool IsAnnotationsFeatureSupported => DxpHelper.IsVaultFeatureSupported("AnnotationsSupport");

        /// <summary>
        /// False when the DXP manager or its user info is missing.
        /// </summary>
        public bool IsWorkspaceGuestsSupported => EDMS_DXPServerManager?.GetUserInfo()?.FeatureAllowed("Melnotro_AFS_WorkspaceGuests") ?? false;

        public bool IsLoggedIn => DxpHelper.IsLoggedIn;

        public bool IsConnectedToServer => DxpHelper.IsConnectedToServer;

        public bool IsWorkspacesLoaded => EDMS_AFSManager?.GetIsWorkspacesLoaded() ?? false;

        public bool IsRequirementsOptionEnabled => InternalOptionsHelper.IsOptionEnabled("EDMS.Requirements");

        /// <summary>
        /// Keyed by the exact document-kind string with default case-sensitive comparison; cleared
        /// by both connection and workspace events.
        /// </summary>
        private readonly Dictionary<string, FeatureState> commentsLicensedForDocumentKind = new Dictionary<string, FeatureState>();

        /// <summary>
        /// Empty or null kinds return false with a null state and are never cached. Otherwise the
        /// first call for a kind computes and stores the result, and later calls return it until
        /// the cache is cleared. For example, "BOM" is evaluated once per connection.
        /// </summary>
        public bool IsCommentsFeatureAvailableForDocument(string documentKind, out string featureState)
        {
            if (string.IsNullOrEmpty(documentKind))
            {
                featureState = null;
                return false;
            }

            if (!commentsLicensedForDocumentKind.TryGetValue(documentKind, out FeatureState fState))
            {
                fState = new FeatureState(GetIsCommentsFeatureLicensed(documentKind, out commentsFeatureState), commentsFeatureState);
                commentsLicensedForDocumentKind[documentKind] = fState;
            }

            featureState = fState.State;
            return fState.IsAvailable;
        }

        /// <summary>
        /// Matched exactly by the switch in GetIsCommentsFeatureLicensed, so a differently cased
        /// kind falls to the default case and is not licensed.
        /// </summary>
        private const string HarnessWiringKind = "HarnessWiringDiagram";
        private const string HarnessLayoutKind = "HarnessLayoutDrawing";
        private const string SchKind = "SCH";
        private const string PcbKind = "PCB";
        private const string BomKind = "BOM";
        private const string SdDocKind = "SdDoc";
        private const string PcbDrawingKind = "PcbDrawing";
        private const string HarnessDrawingKind = "HarnessDrawing";
        private const string MultiBoardAssemblyKind = "MultiBoardAssembly";
        private const string MultiBoardDrawingKind = "MultiBoardDrawing";
        private const string ESDKind = "ESD";

        /// <summary>
        /// PCB and SCH are always allowed with a null state, and unknown kinds are refused.
        /// featureState is filled only by the license-checked kinds; the option-only kinds leave it
        /// null.
        /// </summary>
        private bool GetIsCommentsFeatureLicensed(string documentKind, out string featureState)
        {
            featureState = null;
            switch (documentKind)
            {
                case PcbKind:
                case SchKind:
                    return true;
                case HarnessWiringKind:
                case HarnessLayoutKind:
                    return InternalOptionsHelper.IsOptionEnabled("Harness.Comments");
                case SdDocKind:
                    return InternalOptionsHelper.IsOptionEnabled("MBS.Comments");
                case BomKind:
                    // If the BOM.Comments option is off, the && short-circuits and featureState
                    // stays null.
                    return InternalOptionsHelper.IsOptionEnabled("BOM.Comments") && IsLicenseFeatureEnabled("Melnotro_AFS_BOM_Comment", out featureState);
                case PcbDrawingKind:
                case HarnessDrawingKind:
                case MultiBoardDrawingKind:
                    return IsLicenseFeatureEnabled("Melnotro_AFS_Draftsman_Comment", out featureState);
                case MultiBoardAssemblyKind:
                    return InternalOptionsHelper.IsOptionEnabled("MBA.Comments");
                case ESDKind:
                    return InternalOptionsHelper.IsOptionEnabled("System.ElectronicsSystemDesignAvailable");
                default:
                    return false;
            }
        }

        public string GetGlobalIDsServiceUrl()
        {
            return DxpHelper.GetPRT_GlobalServiceUrl(IDSServiceUrlPrtName);
        }

        public string GetSharingServiceUrl()
        {
            return DxpHelper.GetPRT_GlobalServiceUrl(SharingServiceUrlPrtName);
        }

        /// <summary>
        /// Returns false with a null state when there is no DXP manager, user info or feature list.
        /// Otherwise the COM-style count and GetItem are wrapped into a sequence for
        /// LicenseFeatureCheck, and its state is returned as a string.
        /// </summary>
        private bool IsLicenseFeatureEnabled(string featureName, out string featureState)
        {
            featureState = null;
            RT_CommonInterfaces.IStrings userLicenseFeatures = EDMS_DXPServerManager?.GetUserInfo()?.GetAllowedFeatures();
            if (userLicenseFeatures == null)
            {
                return false;
            }
            bool result = LicenseFeatureCheck.IsFeatureEnabled(userLicenseFeatures.GetCount().GetEnumerable(userLicenseFeatures.GetItem), featureName, out var state);
            featureState = state.ToString();
            return result;
        }

        /// <summary>
        /// Yields an empty sequence instead of null, so RefreshAvailableWorkspaceConnectionList can
        /// always project it.
        /// </summary>
        private IEnumerable<IEDMS_Vault> GetAfsServers()
        {
            return EDMS_AFSManager?.GetOnPremServers()?.GetEnumerable<IEDMS_Vault>() ?? Enumerable.Empty<IEDMS_Vault>();
        }

        /// <summary>
        /// Same empty fallback as GetAfsServers, for cloud workspaces.
        /// </summary>
        private IEnumerable<IEDMS_UserWorkspaceInfo> GetCloudWorkspaces()
        {
            return EDMS_AFSManager?.GetWorkspaces()?.GetEnumerable<IEDMS_UserWorkspaceInfo>() ?? Enumerable.Empty<IEDMS_UserWorkspaceInfo>();
        }

        private IEDMS_AFSManager GetAFSManager()
        {
            IEDMS_AFSManager afsManager = EDP.Utils.GetAFSManager();
            if (afsManager == null)
            {
                throw new Exception("IEDMS_AFSManager is not available");
            }
            return afsManager;
        }

        private IEDMS_DXPServerManager GetDXPServerManager()
        {
            IEDMS_DXPServerManager dxpServerManager = Edms.GetDxpServerManager();
            if (dxpServerManager == null)
            {
                throw new Exception("IEDMS_DXPServerManager is not available");
            }
            return dxpServerManager;
        }

        public string GetServerOrganizationGuid()
        {
            return EDMS_DXPServerManager?.GetUserInfo()?.GetOrganizationGUID();
        }

        /// <summary>
        /// Null when no cached entry's Id matches by SameText, which includes every case after a
        /// refresh that ran with workspaces not loaded.
        /// </summary>
        private WorkspaceConnectionInfo GetWorkspaceConnectionInfo(string serverGuid)
        {
            return availableWorkspaceConnections.FirstOrDefault(w => w.Id.SameText(serverGuid));
        }

        /// <summary>
        /// Checks run in a fixed order, and the first match wins: fileless, shared with me, no
        /// project or free documents, server-bound project, offline support, then local handling.
        /// </summary>
        public ConnectionState GetState(IProjectInfo project)
        {
            if (project?.IsFileless == true)
            {
                return ConnectionState.NoProjectSelected;  //Fileless is never linked to any connection
            }

            bool isWorkspacesAvailable = availableWorkspaceConnections.Count > 0;
            // Shared projects depend only on login, not on server or workspace connection.
            if (project?.IsSharedWithMe == true)
            {
                if (IsLoggedIn)
                {
                    return ConnectionState.Connected;
                }
                return ConnectionState.NoLoggedIn;
            }
            // A null project is treated like the free-documents project. For example, when logged
            // in, not connected and with two listed workspaces, the result is
            // NotConnectionToWorkspace; with none listed it is NoWorkspace.
            if (project == null || project.ManagedProjectGUID?.SameText(GetFreeDocumentsProjectID()) == true)
            {
                if (IsLoggedIn && IsConnectedToServer == false)
                {
                    return isWorkspacesAvailable ? ConnectionState.NotConnectionToWorkspace : ConnectionState.NoWorkspace;
                }
                if (IsLoggedIn )
                {
                    return ConnectionState.NoProjectSelected;
                }

                return ConnectionState.NoLoggedIn;
            }
            
            if (!string.IsNullOrEmpty(project.ServerGUID))
            {
                if (DxpHelper.IsConnectedToProjectServer(project.ServerGUID))
                {
                    return project.AccessGranted ? ConnectionState.Connected : ConnectionState.AccessDenied;
                }
                // project are correlated to the WS, which user isn't connected to.
                WorkspaceConnectionInfo workspace = GetWorkspaceConnectionInfo(project.ServerGUID);
                // When logged out, an unknown server or a cloud workspace reports NoLoggedIn,
                // while a listed on-prem server reports NotConnectionToWorkspace.
                if (!IsLoggedIn && (workspace == null || workspace is { Type: WorkspaceConnectionType.Cloud }))
                {
                    return ConnectionState.NoLoggedIn;
                }
                return ConnectionState.NotConnectionToWorkspace;

            }

            // For projects with no server GUID, offline support takes precedence over the server
            // connection check.
            if (DxpHelper.IsOfflineCommentsSupported)
            {
                if (!IsLoggedIn)
                {
                    return ConnectionState.NoLoggedIn;
                }
                return ConnectionState.OfflineMode;
            }

            // A server connection with a project that has no server GUID means the project is
            // local.
            if (IsConnectedToServer)
            {
                return ConnectionState.LocalProject;
            }
            
            if (!IsLoggedIn)
            {
                return ConnectionState.NoLoggedIn;
            }

            return isWorkspacesAvailable ? ConnectionState.NotConnectionToWorkspace : ConnectionState.NoWorkspace;
        }

        /// <summary>
        /// Cached by RefreshOperatorInfo, unlike GetServerUserID, which reads the manager on each
        /// call.
        /// </summary>
        public string GetPortalUserID()
        {
            return operatorGuid;
        }

        /// <summary>
        /// Null when the DXP manager or its user info is missing; GetLoggedInUserIDs filters that
        /// out.
        /// </summary>
        public string GetServerUserID()
        {
            return EDMS_DXPServerManager?.GetUserInfo()?.GetGUID();
        }
    }
}
