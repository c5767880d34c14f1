/*
 * Shows the datasheets linked to a revision's item. SetState works out edit permission from the
 * component folder, then PopulateDataSource clears the list and asks the vault asynchronously for
 * item links of one fixed link type. OnReciveItemLinksByType rebuilds ItemsCollection from the
 * result and updates the message panel, visual state and context menu. Edit and delete both first
 * remove the selected item link through TryDeleteSelectedItemLink. Edit then recreates the link
 * with the new caption and reloads; delete also removes the linked child item once nothing else
 * links to it.
 */
using System;
using System.Linq;
using System.Windows;
using DXP;
using VaultExplorer.Common;
using VaultExplorer.Common.EventArguments;
using VaultExplorer.Common.Interfaces.Services;
using VaultExplorer.Common.Managers;
using VaultExplorer.Common.Utils;
using VaultExplorer.Common.Wpf.ViewModels;

namespace Plugins.RevisionAspects.Datasheet.Wpf;

public sealed class DatasheetAspectViewModel : DatasheetViewModelBase
{
	public override void SetState(IEDMS_Vault vault, IULB_Item item, IULB_ItemRevision revision)
	{
		// The base call runs first so base.Vault and base.Revision are set before the folder
		// lookup uses them.
		base.SetState(vault, item, revision);
		try
		{
			if (revision != null)
			{
				IULB_Folder componentFolder = Utils.GetCurrentComponentFolder(base.Vault, revision.GetFolderGUID());
				IsModifyPermission = componentFolder.GetCanUpdate();
			}
			else
			{
				IsModifyPermission = false;
			}
		}
		catch (Exception ex)
		{
			// Any failure leaves the user without edit rights, and the list is still loaded below.
			Logger.Debug(ex);
			IsModifyPermission = false;
			HandleException(ex);
		}
		PopulateDataSource();
	}

	protected override void PopulateDataSource()
	{
		try
		{
			MessagePanelDisplayText = Properties.Resources.DisplayText_Loading;
			MessagePanelVisible = true;
			// The list is cleared with change events suppressed; the callback later raises
			// ItemsCollection change notifications explicitly.
			using (ItemsCollection.DeclareSuppressChangeEventsBlock())
			{
				ItemsCollection.Clear();
			}
			if (base.Revision != null)
			{
				// Results arrive later in OnReciveItemLinksByType, queried by the revision's item
				// GUID as parent with an empty child filter.
				IEDMS_VaultHelper.GetItemLinksByType(base.Vault, "3F4AE0F7-CE34-4626-B5AE-C87D2E3AE56D", new TEDMS_VaultFlagSet((TEDMS_VaultFlag)1), AspectViewModelBase.CreateCallback(OnReciveItemLinksByType), null, base.Revision.GetItemGUID(), string.Empty);
			}
		}
		catch (Exception ex)
		{
			Logger.Debug(ex);
			HandleException(ex);
		}
	}

	private void HandleException(Exception ex)
	{
		// Errors whose message starts with "Invalid or deleted" are only logged by the callers and
		// never shown to the user.
		if (!ex.Message.StartsWith("Invalid or deleted"))
		{
			UserInteractionService.ShowErrorMessage(ex.Message);
		}
	}

	private void OnReciveItemLinksByType(object sender, AsyncCallbackEventArgs e)
	{
		IULB_ItemLinksResult result = e.Result as IULB_ItemLinksResult;
		// On a failed query the list stays empty and the panel keeps its loading text.
		if (!IEDM_AsyncBasicResultHelper.GetResult(result).GetSuccess())
		{
			return;
		}
		using (ItemsCollection.DeclareSuppressChangeEventsBlock())
		{
			ItemsCollection.Clear();
			IInterfaceList itemLinks = IULB_ItemLinksResultHelper.GetItemLinks(result);
			for (int i = 0; i < itemLinks.GetCount(); i++)
			{
				if (itemLinks.Get(i) is not IULB_ItemLink itemLink)
				{
					continue;
				}
				// GUID and ItemLinkGUID both hold the link record's GUID, and "NoChanged" marks
				// entries read from the vault; missing parameters become empty strings.
				ItemLinkParameters parameters = new ItemLinkParameters
				{
					GUID = ((IEDM_Record)itemLink).GetGUID(),
					ItemGUID = itemLink.GetChildItemGUID()?.Trim() ?? string.Empty,
					ItemLinkGUID = ((IEDM_Record)itemLink).GetGUID(),
					VaultGUID = itemLink.GetChildVaultGUID()?.Trim() ?? string.Empty,
					State = "NoChanged",
					FileName = ((IEDM_ParameterizedRecord)itemLink).GetParameterByName("FileName")?.Trim() ?? string.Empty,
					FileSize = ((IEDM_ParameterizedRecord)itemLink).GetParameterByName("FileSize")?.Trim() ?? string.Empty,
					FileHash = ((IEDM_ParameterizedRecord)itemLink).GetParameterByName("FileHash")?.Trim() ?? string.Empty,
					FileCaption = ((IEDM_ParameterizedRecord)itemLink).GetParameterByName("Caption")?.Trim() ?? string.Empty
				};
				AddDatasheetFor(parameters);
			}
		}
		base.RevisionDetailsFrame?.SetOnSummaryFrame_UpdateAspectSummary(base.AspectName);
		if (ItemsCollection.Any())
		{
			MessagePanelVisible = false;
		}
		else
		{
			MessagePanelDisplayText = Properties.Resources.Message_NoDatasheet;
			// With no datasheets, only users without modify rights see the message; editors get
			// the Empty visual state instead.
			MessagePanelVisible = !IsModifyPermission;
		}
		VisualStateDatasheet = ((!ItemsCollection.Any()) ? DatasheetStates.Empty : DatasheetStates.Filled);
		UpdateContextMenuState();
		// Explicit notifications are needed because the collection changed inside the suppression
		// block.
		OnPropertyChanged("ItemsContextMenu");
		OnPropertyChanged("ItemsCollection");
	}

	protected override void ReleaseFile(string fileName, string caption)
	{
		Utils.AddDatasheetFromFile(base.Vault, base.Revision, ItemsCollection, fileName, caption);
	}

	protected override void EditFileCore(string caption)
	{
		// An edit is done as delete and recreate; if removing the link fails, nothing else
		// happens.
		if (TryDeleteSelectedItemLink())
		{
			ItemLinkParameters parameters = SelectedItem.Parameters;
			Utils.CreateItemLink(base.Vault, base.Item.GetGUID(), parameters.ItemGUID, parameters.FileName, parameters.FileSize, parameters.FileHash, caption);
			PopulateDataSource();
		}
	}

	protected override void DeleteFileCore()
	{
		if (TryDeleteSelectedItemLink())
		{
			// This is a synchronous query (no callback) filtered by child item GUID, counting the
			// links that still point at the same datasheet item.
			IULB_ItemLinksResult itemLinksByType = IEDMS_VaultHelper.GetItemLinksByType(base.Vault, "3F4AE0F7-CE34-4626-B5AE-C87D2E3AE56D", new TEDMS_VaultFlagSet(default(TEDMS_VaultFlag), (TEDMS_VaultFlag)1), null, null, string.Empty, SelectedItem.Parameters.ItemGUID);
			// The datasheet item is deleted only when the query succeeds and reports zero
			// remaining links, so datasheets shared by other items survive.
			if (IEDM_AsyncBasicResultHelper.GetResult(itemLinksByType).GetSuccess() && IULB_ItemLinksResultHelper.GetItemLinks(itemLinksByType).GetCount() == 0)
			{
				IEDMS_VaultHelper.DeleteItems(base.Vault, SelectedItem.Parameters.ItemGUID, new TEDMS_VaultFlagSet(default(TEDMS_VaultFlag)));
			}
			// The entry is removed locally without re-querying the vault.
			ItemsCollection.Remove(SelectedItem);
		}
	}

	private bool TryDeleteSelectedItemLink()
	{
		// The returned flag decides whether callers go on; FailedDescription is passed as the
		// failure text.
		return VaultExplorer.Common.Utils.EDMS.HandleFirstEditResult(IEDMS_VaultHelper.DeleteItemLinks(base.Vault, SelectedItem.Parameters.ItemLinkGUID, new TEDMS_VaultFlagSet(default(TEDMS_VaultFlag))), Properties.Resources.FailedDescription);
	}
}
