/*
 * Gives the requirements module one place to reach the DXP server manager and its requirements
 * manager, vault, share manager and discovery service, plus the focused project's vault and the
 * comments module. The server manager is looked up lazily on first use. When the requirements
 * manager is absent, its calls return false or the undefined block ID, or do nothing. GetSessionId
 * returns either a plain session ID or a share token, depending on whether the project is shared
 * with the current user.
 */
using System;
using Melnotro.Requirements.Contracts.ID;
using Melnotro.Requirements.Contracts.Interfaces;
using Melnotro.Requirements.Contracts.Models;
using DXP;
using Rt_Comments.Interfaces;
using Rt_EDMS;

namespace Melnotro.Requirements.ServerModule.Services;

internal class DxpServerManagersProxy : IDxpServerManagersProxy
{
	/// <summary>
	/// A default Lazy caches any exception thrown by its factory, so if the server manager is
	/// unavailable at first use, every later access rethrows that exception.
	/// </summary>
	private readonly Lazy<IEDMS_DXPServerManager> dxpManagerLazy;

	private IEDMS_DXPServerManager EDMS_DXPServerManager => dxpManagerLazy.Value;

	/// <summary>
	/// An empty RequirementID used as the "no block" result here and in the server module's
	/// notification handling.
	/// </summary>
	public RequirementID UndefinedBlockId { get; } = StrictIDFactory.Empty<RequirementID>();

	public DxpServerManagersProxy()
	{
		dxpManagerLazy = new Lazy<IEDMS_DXPServerManager>(GetDXPServerManager);
	}

	public bool IsRequirementsManagerConfigured()
	{
		return GetRequirementsManager()?.IsConfigured() ?? false;
	}

	public VaultID GetConnectedVaultGuid()
	{
		return StrictIDFactory.ToStrictID<VaultID>(GetVault()?.GetVaultGUID() ?? string.Empty);
	}

	public VaultID GetFocusedProjectVaultGuid()
	{
		return StrictIDFactory.ToStrictID<VaultID>(GlobalVars.DXPWorkSpace.DM_FocusedProject()?.DM_VaultGUID() ?? string.Empty);
	}

	public RequirementID SelectRequirementsBlock()
	{
		IEDMS_RequirementsManager requirementsManager = GetRequirementsManager();
		if (requirementsManager == null)
		{
			return UndefinedBlockId;
		}
		// When SelectBlockToLink returns false, its out value is ignored and UndefinedBlockId is
		// returned.
		if (!requirementsManager.SelectBlockToLink(string.Empty, out var blockInfo))
		{
			return UndefinedBlockId;
		}
		return StrictIDFactory.ToStrictID<RequirementID>(blockInfo.GetID());
	}

	public void LinkRequirementsBlock(ProjectID projectID, RequirementID blockID)
	{
		IEDMS_RequirementsManager requirementsManager = GetRequirementsManager();
		// A block ID without a value is never linked.
		if (requirementsManager != null && blockID.HasValue)
		{
			requirementsManager.LinkProject(projectID.Value, blockID.Value);
		}
	}

	public bool IsRequirementBlockLinked(ProjectID projectID)
	{
		IEDMS_RequirementsManager requirementsManager = GetRequirementsManager();
		if (requirementsManager == null)
		{
			return false;
		}
		// A project counts as linked when the manager returns any block for the project's ID.
		return requirementsManager.GetLinkedBlock(projectID.Value) != null;
	}

	public string GetRequirementsServiceUrl()
	{
		return EDMS_DXPServerManager.GetDiscoveryService()?.RequirementsServiceUrl();
	}

	public string GetSessionId(IProjectInfo projectInfo)
	{
		// Projects not shared with the user use the server manager's session ID directly; shared
		// projects need a token for the shared project.
		if (!projectInfo.IsSharedWithMe)
		{
			return EDMS_DXPServerManager.GetSessionID();
		}
		IEDM_ShareManager iEDM_ShareManager = EDMS_DXPServerManager.GetShareManager();
		string sessionHandle = GlobalVars.Portal.SessionHandle();
		// Without a portal session handle, no token can be requested.
		if (string.IsNullOrEmpty(sessionHandle))
		{
			return null;
		}
		string errorCode;
		string errorMessage;
		// First maps the project's ID to its share subject GUID. Errors are only logged, and a
		// null subject ends the lookup with null.
		string subjectGUIDByOriginalGUIDWithError = iEDM_ShareManager.GetSubjectGUIDByOriginalGUIDWithError(sessionHandle, projectInfo.ID.Value, out errorCode, out errorMessage);
		HandleError(errorCode, errorMessage, "Error on get SubjectGUID.");
		if (subjectGUIDByOriginalGUIDWithError == null)
		{
			return null;
		}
		// Requests the token for the project's server with the subject GUID and access level 1.
		// The token may be null, and errors are again only logged.
		string tokenByAccessLevelWithError = iEDM_ShareManager.GetTokenByAccessLevelWithError(sessionHandle, projectInfo.ServerID.Value, subjectGUIDByOriginalGUIDWithError, 1, out errorCode, out errorMessage);
		HandleError(errorCode, errorMessage, "Error on get Token.");
		return tokenByAccessLevelWithError;
	}

	private IEDMS_RequirementsManager GetRequirementsManager()
	{
		return EDMS_DXPServerManager.GetRequirementsManager();
	}

	private IEDMS_Vault GetVault()
	{
		return EDMS_DXPServerManager.GetEnterpriseVault();
	}

	private IEDMS_DXPServerManager GetDXPServerManager()
	{
		return Edms.GetDxpServerManager() ?? throw new Exception("IEDMS_DXPServerManager is not available");
	}

	private void HandleError(string errorCode, string errorMessage, string description)
	{
		string text = description + " " + errorCode + " : " + errorMessage;
		// Warns when either the code or the message is non-empty; for example, code "E1" with
		// message "denied" logs "Error on get Token. E1 : denied".
		Logger.WarnIf(!string.IsNullOrEmpty(errorCode) | !string.IsNullOrEmpty(errorMessage), text);
	}

	public ICommentService GetCommentService()
	{
		// Returns null when the client gives no module named Comments, or the module does not
		// implement ICommentServerModule.
		if (!(GlobalVars.Client.GetServerModuleByName("Comments") is ICommentServerModule commentServerModule))
		{
			return null;
		}
		return commentServerModule.GetCommentService();
	}
}
