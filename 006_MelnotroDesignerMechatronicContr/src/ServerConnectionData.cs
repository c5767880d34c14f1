using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Designer.Mechatronic.Contracts.Utilities;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// Represents a cached version of a connection to a server.
    /// </summary>
    public class ServerConnectionData : ICloneable
    {
        /// <summary>
        /// Generated upon successful login, used internally by services to ensure secure communication.
        /// </summary>
        public string LiveSessionID { get; set; }

        /// <summary>
        /// Generated upon successful login, used internally by services to ensure secure communication.
        /// </summary>
        public string VaultSessionID { get; set; }

        /// <summary>
        /// Identity service url.
        /// </summary>
        public string IdentityServiceUrl { get; set; }

        /// <summary>
        /// Identity NTLM service url.
        /// </summary>
        public string IdentityNtlmServiceUrl { get; set; }

        /// <summary>
        /// Live service url.
        /// </summary>
        public string LiveServiceUrl { get; set; }

        /// <summary>
        /// Projects service url.
        /// </summary>
        public string ProjectsServiceUrl { get; set; }

        /// <summary>
        /// Version control service url.
        /// </summary>
        public string VcsServiceUrl { get; set; }

        /// <summary>
        /// Gets the collaboration service URL.
        /// </summary>
        public string CollaborationServiceUrl { get; set; }

        /// <summary>
        /// Gets the data storage service URL.
        /// </summary>
        public string DataStorageServiceUrl { get; set; }

        /// <summary>
        /// Push service url.
        /// </summary>
        public string PushServiceUrl { get; set; }
        
        /// <summary>
        /// Client Settings service url.
        /// </summary>
        public string SettingsServiceUrl { get; set; }
        
        /// <summary>
        /// Sharing Service url.
        /// </summary>
        public string SharingServiceUrl { get; set; }

        /// <summary>
        /// The ID of the logged in user.
        /// </summary>
        public string UserID { get; set; }

        /// <summary>
        /// The login email of the logged in user.
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// The password of the logged in user.
        /// </summary>
        public string UserPassword { get; set; }

        /// <summary>
        /// The server address.
        /// </summary>
        public string VaultAddress { get; set; }

        /// <summary>
        /// Does the vault supports collaboration flag.
        /// </summary>
        public bool? VaultSupportsCollaboration { get; set; }

        /// <summary>
        /// True if the server support file compression
        /// </summary>
        public bool? VaultSupportsMCADCompression { get; set; }

        /// <summary>
        /// True if the server supports advanced history.
        /// </summary>
        public bool? VaultSupportsMCADAdvancedHistory { get; set; }

        /// <summary>
        /// True if the server supports push issues approach.
        /// </summary>
        public bool? VaultSupportsMCADPushIssues { get; set; }

        /// <summary>
        /// A bitmask showing whether a feature available in the collaboration domain. If null, assume everything is available.
        /// </summary>
        public ulong? CollaborationCapabilities { get; set; }

        /// <summary>
        /// Workspaces the user has access to.
        /// </summary>
        public List<IWorkspaceDefinition> Workspaces { get; set; }

        /// <summary>
        /// The index of the selected workspace.
        /// </summary>
        public int WorkspaceIndex { get; set; }

        /// <summary>
        /// Creates a clone of this object.
        /// </summary>
        public object Clone()
        {
            // This is a shallow copy. The Workspaces list and the workspace definitions in it are
            // shared with the clone, so changing the list through one instance is visible through
            // the other.
            return MemberwiseClone();
        }

        public string GetWorkspaceUrl()
        {
            // ElementAtOrDefault tolerates an out-of-range or negative WorkspaceIndex and returns
            // null instead of throwing, so the code falls through to the address-based result.
            if (Workspaces != null && Workspaces.ElementAtOrDefault(WorkspaceIndex) is { } def)
            {
                return def.SpaceSubscriptionGUID;
            }

            if (string.IsNullOrEmpty(VaultAddress))
                return "unknown";
            
            // A VaultAddress that is not an absolute URI makes the Uri constructor throw; that
            // case is reported as "unknown" rather than passed on.
            try
            {
                var address = new Uri(VaultAddress);
                return $"{address.Scheme}://{address.Host}:{address.Port}";
            }
            catch
            {
                return "unknown";
            }
        }

        /// <summary>
        /// Indicates whether this server is an on-permise one
        /// </summary>
        public bool IsOnPermiseServer => VaultServiceUrl.IndexOf(".melnotro.com", StringComparison.CurrentCultureIgnoreCase) == -1;

        /// <summary>
        /// Marks this workspace as personal
        /// </summary>
        public bool IsPersonal { get; set; }
        
        /// <summary>
        /// Resolves apicall against the parent of CollaborationServiceUrl. Throws if
        /// CollaborationServiceUrl is null or not an absolute URI.
        /// </summary>
        public string BuildCollaborationApiCall(string apicall)
        {
            return UrlUtils.GetParentUriString(new Uri(CollaborationServiceUrl)) + apicall;
        }

        /// <summary>
        /// The url of the Server's API stric to live.* paths
        /// </summary>
        public string VaultServiceUrl { get; set; }

        /// <summary>
        /// Initializes a new instance of the ConnectionData class.
        /// </summary>
        public ServerConnectionData()
        {
        }
    }
}
