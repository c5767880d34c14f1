/*
 * Hosts the requirements panel in the DXP client and serves requirement data to the comments
 * module. Client notifications drive it. System and document-activation events check whether a
 * requirements manager is configured and a project is focused, show or hide the panel to match,
 * and update the shared service's current project. EDM events tell the current data provider which
 * requirements changed. Query methods go through IRequirementsServiceInternal.CurrentProvider and
 * return null when no provider exists for the current project.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Melnotro.Requirements.Contracts.Helpers;
using Melnotro.Requirements.Contracts.ID;
using Melnotro.Requirements.Contracts.Interfaces;
using Melnotro.Requirements.Contracts.Models;
using Melnotro.Requirements.ServerModule.Helpers;
using DXP;
using Rt_Comments.Interfaces;
using Rt_EDMS;
using RT_ClientServerInterface;
using RT_CommonInterfaces;
using ServerPanelForm = DXP.ServerPanelForm;


namespace Melnotro.Requirements.ServerModule;

[ClassInterface(ClassInterfaceType.None)]
[ComVisible(true)]
public class RequirementsServerModule : DXP.ServerModule, IRequirementCommentService
{
	private readonly IClient client;

	private readonly IDxpServerManagersProxy dxpServerManagersProxy;

	private readonly IRequirementsServiceInternal requirementsServiceInternal;

	private readonly ServerPanelForm panelForm;

	/// <summary>
	/// Created on the first show and then reused, so hiding and reshowing the panel adds the same
	/// view object back.
	/// </summary>
	private IServerView serverView;

	public RequirementsServerModule(IClient client, IDxpServerManagersProxy dxpServerManagersProxy, IRequirementsServiceInternal requirementsServiceInternal, ServerPanelForm panelForm)
		: base("Requirements")
	{
		this.client = client;
		this.dxpServerManagersProxy = dxpServerManagersProxy;
		this.requirementsServiceInternal = requirementsServiceInternal;
		this.panelForm = panelForm;
	}

	/// <summary>
	/// The view name also serves as its caption.
	/// </summary>
	public override IServerView CreateServerView(string argName)
	{
		return new ServerModule.RequirementsServerView(panelForm, argName, argName);
	}

	public override void ReceiveNotification(INotification argNotification)
	{
		base.ReceiveNotification(argNotification);
		// Notifications that are not typed get only the base handling.
		if (!(argNotification is ITypedNotification typedNotification))
		{
			return;
		}
		switch (typedNotification.GetNotificationType())
		{
		case "melnotro.dxp.edm":
			HandleEDMNotification(typedNotification);
			break;
		case "melnotro.dxp.system":
			HandleSystemNotification(typedNotification);
			break;
		case "melnotro.dxp.document":
			HandleDocumentNotification(typedNotification);
			break;
		}
	}

	private void HandleDocumentNotification(ITypedNotification typedNotification)
	{
		switch (typedNotification.GetNotificationCode())
		{
		// Both codes are handled as a document being activated.
		case 3:
		case 15:
			HandleDocumentActivating(typedNotification);
			break;
		}
	}

	private void HandleEDMNotification(ITypedNotification typedNotification)
	{
		switch (typedNotification.GetNotificationCode())
		{
		// Acts only when the notification's project matches the current project under
		// Common.SameText; the block ID is forwarded as a RequirementID so the provider can react
		// to that block.
		case 14:
		{
			if (!(typedNotification.GetNotificationData() is IDataForEDM_ProjectRequirementsNotification requirementsNotification))
			{
				break;
			}
			string blockID = requirementsNotification.GetBlockId();
			string projectId = requirementsNotification.GetProjectId();
			IProjectInfo currentProject = requirementsServiceInternal.CurrentProject;
			if (currentProject == null || !Common.SameText(currentProject.ID.Value, projectId))
			{
				break;
			}
			requirementsServiceInternal.CurrentProvider?.OnRequirementsChanged(StrictIDFactory.ToStrictID<RequirementID>(blockID));
			break;
		}
		// Same project check as above, but no block is named, so the provider receives the empty
		// UndefinedBlockId.
		case 15:
		{
			if (typedNotification.GetNotificationData() is IDataForEDM_ProjectRequirementsNotification requirementsNotification)
			{
				string projectId = requirementsNotification.GetProjectId();
				IProjectInfo currentProject = requirementsServiceInternal.CurrentProject;
				if (currentProject != null && Common.SameText(currentProject.ID.Value, projectId))
				{
					requirementsServiceInternal.CurrentProvider?.OnRequirementsChanged(dxpServerManagersProxy.UndefinedBlockId);
				}
			}
			break;
		}
		}
	}

	private void HandleSystemNotification(ITypedNotification argNotification)
	{
		switch (argNotification.GetNotificationCode())
		{
		case 24:
		case 25:
			// If the panel cannot be shown, ShowServerModulePanel has already cleared the current
			// project. Otherwise the focused project's identity becomes current. Because
			// CurrentProject compares by project and server ID, assigning the same project again
			// raises no change event.
			if (ShowServerModulePanel())
			{
				IRequirementsServiceInternal requirementsServiceInternal = this.requirementsServiceInternal;
				IProjectInfo currentProject = GlobalVars.DXPWorkSpace.DM_FocusedProject()?.GetProjectInfo();
				requirementsServiceInternal.CurrentProject = currentProject;
			}
			break;
		}
	}

	private void HandleDocumentActivating(ITypedNotification argNotification)
	{
		// Typed notifications that are not document notifications are ignored here.
		if (argNotification is IDocumentNotification && ShowServerModulePanel())
		{
			IRequirementsServiceInternal requirementsServiceInternal = this.requirementsServiceInternal;
			IProjectInfo currentProject = GlobalVars.DXPWorkSpace.DM_FocusedProject()?.GetProjectInfo();
			requirementsServiceInternal.CurrentProject = currentProject;
		}
	}

	private void HideServerModulePanel()
	{
		// Removes the view only while the client reports a view under the module name.
		if (serverView != null && client.GetServerViewFromName(ModuleName) != null)
		{
			client.RemoveServerView(serverView);
		}
	}

	private bool ShowServerModulePanel()
	{
		// Failing the guard first clears the current project, which raises CurrentProjectChanged
		// if one was set, and then hides the panel.
		if (!GuardActiveProjectPresentAndRequirementsAreSupported())
		{
			requirementsServiceInternal.CurrentProject = null;
			HideServerModulePanel();
			return false;
		}
		// Adds the view only when none is registered under the module name, reusing the cached
		// view if one exists.
		if (client.GetServerViewFromName(ModuleName) == null)
		{
			serverView = serverView ?? CreateServerView(ModuleName);
			client.AddServerView(serverView);
		}
		return true;
	}

	/// <summary>
	/// True only when the requirements manager reports itself configured and the workspace has a
	/// focused project.
	/// </summary>
	private bool GuardActiveProjectPresentAndRequirementsAreSupported()
	{
		if (!dxpServerManagersProxy.IsRequirementsManagerConfigured())
		{
			return false;
		}
		if (GlobalVars.DXPWorkSpace.DM_FocusedProject() == null)
		{
			return false;
		}
		return true;
	}

	protected override IServerDocument NewDocumentInstance(string argKind, string argFileName)
	{
		// This module creates no documents of its own.
		return null;
	}

	public IRequirementsItemInfo GetRequirementsItem(string argItemID)
	{
		// Returns null when there is no provider for the current project, or when the provider
		// returns null for this ID.
		if (requirementsServiceInternal.CurrentProvider == null)
		{
			return null;
		}
		RequirementItemModel requirementsItem = requirementsServiceInternal.CurrentProvider.GetRequirementsItem(argItemID);
		if (requirementsItem == null)
		{
			return null;
		}
		return RequirementItemInfo.Create(requirementsItem);
	}

	public IRequirementsItemInfo GetRequirementsItemToPlace()
	{
		// Asks the current provider which item is to be placed; a null at either step gives null.
		if (requirementsServiceInternal.CurrentProvider == null)
		{
			return null;
		}
		RequirementItemModel requirementsItemToPlace = requirementsServiceInternal.CurrentProvider.GetRequirementsItemToPlace();
		if (requirementsItemToPlace == null)
		{
			return null;
		}
		return RequirementItemInfo.Create(requirementsItemToPlace);
	}

	public void OnRequirementThreadsChanged(string argManagedProjectGuid, IStrings argRequirementItemIds)
	{
		IProjectInfo currentProject = requirementsServiceInternal.CurrentProject;
		// Calls for any project other than the current one are ignored; the item IDs become
		// RequirementIDs and go to the provider as one array.
		if (currentProject == null || !Common.SameText(currentProject.ID.Value, argManagedProjectGuid))
		{
			return;
		}
		IRequirementsDataProvider currentProvider = requirementsServiceInternal.CurrentProvider;
		if (currentProvider != null)
		{
			IEnumerable<RequirementID> requirementIDs = Common.AsEnumerable(argRequirementItemIds).Select((string id) => StrictIDFactory.ToStrictID<RequirementID>(id));
			currentProvider.OnRequirementThreadsChanged(requirementIDs.ToArray());
		}
	}

	public IRequirementsItemInfo SetVerificationStatus(string argRequirementItemId, IRequirementVerificationItemInfo argVerificationItem)
	{
		IRequirementsDataProvider currentProvider = requirementsServiceInternal.CurrentProvider;
		// Returns null when there is no provider or the item ID is empty. Only
		// RequirementVerificationItemInfo instances are accepted, because their wrapped model is
		// what the provider's synchronous status update takes; other implementations also give
		// null. The result wraps the model the provider returns.
		if (currentProvider == null || string.IsNullOrEmpty(argRequirementItemId))
		{
			return null;
		}
		if (argVerificationItem is RequirementVerificationItemInfo requirementVerificationItemInfo)
		{
			return RequirementItemInfo.Create(currentProvider.SetStatusSync(StrictIDFactory.ToStrictID<RequirementID>(argRequirementItemId), requirementVerificationItemInfo.GetModel()));
		}
		return null;
	}
}
