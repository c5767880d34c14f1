using Melnotro.ProjectDialogs.Interfaces.Dto;
using System;

namespace Melnotro.ProjectDialogs.Interfaces
{
	/// <summary>
	/// Active server or workspace session: login state, feature flags and service addresses.
	/// Dispose releases it.
	/// </summary>
	public interface IActiveConnectionProvider : IDisposable
	{
		event EventHandler<EventArgs> OnPortalLoggedIn;
		event EventHandler<EventArgs> OnPortalLoggedOut;
		event EventHandler<EventArgs> OnDxpServerConnectChanged;
		event EventHandler<EventArgs> OnProjectCreationTakenOver;
		event EventHandler<EventArgs> OnWorkspacesLoaded;
		event EventHandler<EventArgs> OnRetrievedOperatorAccount;
		event EventHandler<EventArgs> OnVersionControlAddedRepositoryNotFromUI;
		/// <summary>
		/// Raised when waiting for workspace activation fails.
		/// </summary>
		event EventHandler<EventArgs> OnActivateWorkspaiceWaitError;

		string GetWorkspaceHostUrl();
		bool IsAllowedMelnotroCloud { get; }
		string VaultGuid { get; }
		string ServerOrganizationGuid { get; }
		string AccountGuid { get; }
		string GlobalSessionId { get; }
		string GloblUserGuid { get; }
		bool IsConnected { get; }
		bool LoggedIn { get; }
		bool IsAdminUser { get; }
		bool IsWorkspaceGuest { get; }
		/// <summary>
		/// Feature flags below depend on the connected server; check them before showing the
		/// matching UI.
		/// </summary>
		bool IsWipSharingSupport { get; }
		bool IsInvitationSupport { get; }
		bool IsWorkspace { get; }
		bool IsAdvancedSharingSupport { get; }
		bool IsAdvancedSharingLicenseSupport { get; }
		bool IsShareToOrganizationSupport { get; }
		bool IsShareChangeOwnerSupport { get; }
		string AccountOrganizationName { get; }
		bool IsProjectDesignReviewSupport { get; }

		/// <summary>
		/// Support for workspace guest members.
		/// </summary>
		bool IsWorkspaceGuestsSupport { get; }

		/// <summary>
		/// Отвечает на вопрос как просматривать проект не конкретного пользователя, а команды в целом, чтобы был доступ как у всех ее участникам.
		/// </summary>
		/// <returns><code>true</code>, если доступ ко всем является публичным</returns>
		public bool IsConvertedPublicAclSupport { get; }

		/// <summary>
		/// Service URLs come from the current connection and may differ after reconnecting.
		/// </summary>
		string GetSharingServiceUrl();
		string GetIdsServiceUrl();
		string GetSystemSessionId();
		void ForceLoadWorkspaces();

		string GetGlobalIdsServiceUrl();
		string GetA365ValidateSessionTemplateUrl();
		string GetA365InviteToTeamTemplateUrl();
		string GetA365UploadsUrl();
		string GetInvitationServiceUrl();

		/// <summary>
		/// Возвращает строку с адресом сервиса проектов портала или сервера Melnotro Designer.
		/// </summary>
		string GetProjectServiceUrl();

		/// <summary>
		/// Возвращает строку с адресом сервиса хранилищ портала или сервера Melnotro Designer.
		/// </summary>
		string GetVaultServiceUrl();

		/// <summary>
		/// Возвращает строку с полным UI-адресом страницы проектов портала.
		/// </summary>
		string GetProjectUIUrl();
		string GetServerName();
		string GetServerGuid();
		string GetUserGuid();
		string GetUserFullName();
		/// <summary>
		/// Workspaces known to the connection; ForceLoadWorkspaces reloads them and raises
		/// OnWorkspacesLoaded.
		/// </summary>
		WorkspaceConnectionInfo[] GetWorkspaces();
		WorkspaceConnectionInfo[] GetAfsServers();
		void LoginToWorkspace(string workspaceId);
		/// <summary>
		/// Login to an on-premises server by vault GUID and HRID.
		/// </summary>
		void LoginOnPremServer(string vaultGuid, string vaultHrid);
		void SignIn();
		void SignOut();
		void AddNewWorkspace();
		void LoginWithUI();
		bool GetIsExtendedProjectSearchSupported();
		bool GetIsSimpleSyncSupported();
		void SignUp();
		void OpenMy365Uploads();
		void OpenUrlByCurrentUser(string url);
		WorkspaceConnectionInfo GetConnectedWorkspaceInfo();
		bool HasWorkspace();
		/// <summary>
		/// Наличие параметра у проекта Is Workspace.
		/// </summary>
		bool GetIsWorkspace(string vaultGuid);
	}
}
