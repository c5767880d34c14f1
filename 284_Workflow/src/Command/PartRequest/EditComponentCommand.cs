/*
 * Opens an existing vault item revision for editing from the browser popup. When a release of that
 * item is committed, it writes the latest revision GUID, with a --replace suffix, into the popup's
 * result element. Execute reads FieldId and RevisionId. HandleRevisionEdit records the item GUID
 * and the popup URL before hiding the popup, and OnReleaseCommitted matches later releases against
 * them.
 */
using System;

using Melnotro.Controls.Wpf;

using DXP;

using Workflow.Log;
using Workflow.ViewModels;

namespace Workflow.Command.PartRequest
{
	public class EditComponentCommand : AbstractPopupCommand
	{
		public EditComponentCommand(BrowserPopupViewModel browserPopupViewModel,
									WorkflowServerLiaison workflowServer) : base(browserPopupViewModel,
																				 workflowServer)
		{
		}

		#region Overrides of Command

		public override void Execute(IServerDocumentView argView, string argParameters)
		{
			var helper = new Util.Params.ParametersHelper(argParameters);

			fieldId = helper.GetRequiredStringParameter("FieldId");
			var revisionId = helper.GetRequiredStringParameter("RevisionId");

			HandleRevisionEdit(revisionId);
		}

		#endregion

		#region private methods

		/// <summary>
		/// Expects the vault to be present, because the revision lookup runs before any check.
		/// </summary>
		private void HandleRevisionEdit(string revisionId)
		{
			var revision = WorkflowServer.Vault.ItemRevisionByGUID(revisionId);
			var itemId = revision.GetItemGUID();

			// Stores the item GUID, not the revision GUID, so it can be compared with the itemGUID
			// passed to OnReleaseCommitted.
			componentGUID = itemId;

			if (!(GlobalVars.EDesignData is IEDesignData_VaultAspectItemsPopup eDesignData))
			{
				MessageBox.ShowError("Failed to edit component", "Error");
				return;
			}

			url = BrowserPopupViewModel.LastUrl;

			BrowserPopupViewModel.Hide();

			var vaultFolder = WorkflowServer.Vault.FolderByGUID(revision.GetFolderGUID());
			var eDesignItem = WorkflowServer.Vault.ItemByGUID(revision.GetItemGUID());

			eDesignData.EditItemRevision(WorkflowServer.Vault,
										 vaultFolder,
										 eDesignItem,
										 revision);
		}

		#endregion

		#region public interface

		public void OnReleaseCommitted(string itemGUID, string itemRevisionGUID)
		{
			Logger.Trace("OnReleaseCommitted - item {0}, revision {1}, fieldId {2}, componentGuid {3}",
						 itemGUID,
						 itemRevisionGUID,
						 fieldId,
						 componentGUID);

			if (!string.IsNullOrEmpty(itemGUID) &&
				!string.IsNullOrEmpty(fieldId)  &&
				!string.IsNullOrEmpty(componentGUID) &&
				WorkflowServer.Vault != null)
			{
				// Releases of other items, or releases after the popup has moved to another page,
				// are only logged.
				if (itemGUID == componentGUID && url == BrowserPopupViewModel.LastUrl)
				{
					Logger.Debug("Released component {0} matches one we are trying to edit and popup is still showing proper page",
								 itemGUID);

					try
					{
						var itemRevision = WorkflowServer.Vault.GetLastItemRevision(itemGUID);

						BrowserPopupViewModel.EnsureIsVisible();

						string id = $"{fieldId}-command-result";
						// For revision GUID R the value becomes R--replace, which sets it apart
						// from the plain GUID that CreateComponentCommand writes into the same
						// attribute.
						string revisionGuid = $@"{itemRevision.GetGUID()}--replace";

						BrowserPopupViewModel.SetElementAttributeValue(
							id,
							"data-command-result",
							revisionGuid);
					}
					catch (Exception e)
					{
						Logger.Error(e, $"Failed to fill task with information about edited component {itemGUID}");
						MessageBox.ShowError("Failed to fill task with information about edited component. Please fill it manually.", "Error");
					}
				}
				else
				{
					Logger.Trace("Released component doesn't match one we are trying to edit");
				}
			}
		}

		#endregion

		#region fields

		private string fieldId = string.Empty;
		private string componentGUID = string.Empty;
		private string url = string.Empty;

		#endregion
	}
}
