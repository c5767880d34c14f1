using System;
using System.Security;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// Holds the connection parameters for the communication with the Melmedex cloud server.
    /// </summary>
    public class ServerConnectionParameters
    {
        /// <summary>
        /// Value meaning no workspace has been chosen. Per the WorkspaceIndex remarks, an invalid
        /// index falls back to the first available workspace.
        /// </summary>
        public const int UnsetWorkspaceIndex = -1;

        /// <summary>
        /// Values intended for EnvironmentOverride; a null or empty override means production.
        /// </summary>
        public const string DEV = "DEV";

        public const string UAT = "UAT";

        /// <summary>
        /// The server address.
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// The user name of the user.
        /// </summary>
        public string Login { get; set; }

        /// <summary>
        /// The password of the user.
        /// </summary>
        public SecureString Password { get; set; }

        /// <summary>
        /// Determines whether to use windows authentication (just works on premise server).
        /// </summary>
        public bool UseWindowsAuthentification { get; set; }

        /// <summary>
        /// Specifies that this user does not have subscription plan and wants the connection to be treated as if it is established to an on-premise server
        /// </summary>
        public bool CustomServer { get; set; }

        /// <summary>
        /// Determines whether to save the password on the device.
        /// </summary>
        public bool SavePassword { get; set; }

        /// <summary>
        /// Index of the workspace on the designer side.
        /// If an invalid index is specified, the first available workspace will be used.
        /// </summary>
        public int WorkspaceIndex { get; set; }

        /// <summary>
        /// Indicates if this instance of connection is for a personal workspace
        /// </summary>
        public bool IsPersonal { get; set; }

        /// <summary>
        /// Indicates the type of connection required
        /// </summary>
        public AuthenticationTypes ConnectionType { get; set; }

        /// <summary>
        /// Connection parameters override for a development environment
        /// </summary>
        [Obsolete]
        public ServerConnectionParameters DevParamsOverride { get; set; }

        /// <summary>
        /// Environment string override. Empty string or null implies prod.
        /// Every service stage will define one or more of these with different of meaning
        /// </summary>
        public string EnvironmentOverride { get; set; }
    }
}
