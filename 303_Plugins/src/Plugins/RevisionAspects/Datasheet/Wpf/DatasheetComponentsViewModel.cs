/*
 * Keeps the datasheet list for the component editor, driven by parameters set on the revision
 * rather than by vault queries. Each SetState call carries one command. BeginUpdate caches the
 * main form window handle and component folder GUID and clears the list. EndUpdate hides the
 * panel. DropFiles downloads URL entries and releases all the files to the vault. Any other call
 * adds a single item-link parameter set. Edits, deletes and releases are not written to the vault
 * here; serialized ItemLinkParameters are posted as window message 3000 to the cached handle, so
 * an earlier BeginUpdate or DropFiles must have set it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using DXP;
using VaultExplorer.Common;
using VaultExplorer.Common.Interfaces.Services;
using VaultExplorer.Common.Managers;
using VaultExplorer.Common.Utils;
using VaultExplorer.Common.Wpf.ViewModels;
using VaultExplorer.Common.WindowsApi;

namespace Plugins.RevisionAspects.Datasheet.Wpf;

public sealed class DatasheetComponentsViewModel : DatasheetViewModelBase
{
	/// <summary>
	/// These names match the strings written to ItemLinkParameters.State, which the code sets as
	/// literals.
	/// </summary>
	private static class State
	{
		public const string Deleted = "Deleted";

		public const string Changed = "Changed";

		public const string Inserted = "Inserted";
	}

	/// <summary>
	/// Parsed from the revision parameter MainFormHWD; it stays zero until BeginUpdate or DropFiles
	/// supplies it.
	/// </summary>
	private IntPtr mainFormHwd;

	private string componentFolderGUID;

	public override async void SetState(IEDMS_Vault vault, IULB_Item item, IULB_ItemRevision revision)
	{
		// This check sits outside the try, so a missing vault or revision is neither logged nor
		// shown here.
		if (vault == null || revision == null)
		{
			throw new Exception(Properties.Resources.Text_CannotGetVaultOrRevision);
		}
		try
		{
			base.SetState(vault, item, revision);
			await SetStateCore();
		}
		catch (Exception ex)
		{
			Logger.Debug(ex);
			UserInteractionService.ShowErrorMessage(ex.Message);
		}
	}

	/// <summary>
	/// Always true, and assignments are ignored, so the base class always treats this list as
	/// editable.
	/// </summary>
	protected override bool IsModifyPermission
	{
		get
		{
			return true;
		}
		set
		{
		}
	}

	protected override void EditFileCore(string caption)
	{
		// Nothing is posted when the caption is unchanged under a culture-sensitive comparison.
		if (!string.Equals(SelectedItem.Parameters.FileCaption, caption, StringComparison.CurrentCulture))
		{
			SelectedItem.Parameters.FileCaption = caption;
			SelectedItem.Parameters.State = "Changed";
			string message = SelectedItem.Parameters.ToString();
			PostNewRevisionWMMessage(message);
		}
	}

	protected override void DeleteFileCore()
	{
		// The state is set before serializing so that the posted message carries "Deleted".
		SelectedItem.Parameters.State = "Deleted";
		string message = SelectedItem.Parameters.ToString();
		ItemsCollection.Remove(SelectedItem);
		PostNewRevisionWMMessage(message);
		PopulateDataSource();
	}

	protected override void ReleaseFile(string fileName, string fileCaption)
	{
		string fileHash = Utils.GetFileHash(fileName);
		// A file whose hash already matches a listed entry is ignored without a message.
		if (!Utils.CheckDuplicate(ItemsCollection, fileHash))
		{
			string message = PrepareParametersForReleaseFile(fileName, fileHash, fileCaption).ToString();
			PostNewRevisionWMMessage(message);
		}
	}

	/// <summary>
	/// List content comes only from SetStateCore commands, so there is nothing to reload.
	/// </summary>
	protected override void PopulateDataSource()
	{
	}

	private async Task SetStateCore()
	{
		if (!string.IsNullOrEmpty(base.Revision.GetParameterByName("BeginUpdate")))
		{
			// BeginUpdate caches the handle and folder only while they are unset, so later
			// BeginUpdate calls keep the first values; DropFiles overwrites both.
			if (mainFormHwd == IntPtr.Zero)
			{
				// Convert.ToInt32 throws on a non-numeric value, and SetState catches and shows
				// that error.
				mainFormHwd = new IntPtr(Convert.ToInt32(base.Revision.GetParameterByName("MainFormHWD")));
			}
			if (string.IsNullOrEmpty(componentFolderGUID))
			{
				componentFolderGUID = base.Revision.GetParameterByName("ComponetFolderGUID");
			}
			MessagePanelVisible = true;
			MessagePanelDisplayText = Properties.Resources.DisplayText_Loading;
			ItemsCollection.Clear();
		}
		else if (!string.IsNullOrEmpty(base.Revision.GetParameterByName("EndUpdate")))
		{
			MessagePanelVisible = false;
		}
		else
		{
			string filenamesMask = base.Revision.GetParameterByName("DropFiles");
			if (!string.IsNullOrEmpty(filenamesMask))
			{
				componentFolderGUID = base.Revision.GetParameterByName("ComponetFolderGUID");
				mainFormHwd = new IntPtr(Convert.ToInt32(base.Revision.GetParameterByName("MainFormHWD")));
				// For example, a local path and a URL joined by '|' give two entries; the URL also
				// goes to the download list.
				List<string> filenames = filenamesMask.Split('|').ToList();
				List<string> downloadFilenames = filenames.Where((string filename) => Utils.IsURL(filename)).ToList();
				List<string> resultParameters = new List<string>();
				List<string> errorFilenames = null;
				string parameters = string.Empty;
				string downloadedFilename = string.Empty;
				MessagePanelVisible = true;
				MessagePanelDisplayText = Properties.Resources.DisplayText_Uploading;
				try
				{
					foreach (string url in downloadFilenames)
					{
						// Each URL is replaced by its downloaded local path; failed downloads are
						// collected for a single information message.
						filenames.Remove(url);
						downloadedFilename = await Utils.DownloadDatasheetFile(url);
						if (!string.IsNullOrEmpty(downloadedFilename))
						{
							filenames.Add(downloadedFilename);
						}
						else
						{
							(errorFilenames ?? (errorFilenames = new List<string>())).Add(url);
						}
					}
					foreach (string filename2 in filenames)
					{
						// Missing or empty paths return an empty string and are skipped.
						parameters = ReleaseDropFile(filename2);
						if (!string.IsNullOrEmpty(parameters))
						{
							resultParameters.Add(parameters);
						}
					}
				}
				catch (Exception ex)
				{
					Logger.Debug(ex);
					UserInteractionService.ShowErrorMessage(ex.Message);
				}
				finally
				{
					MessagePanelVisible = false;
				}
				if (errorFilenames?.Any() ?? false)
				{
					UserInteractionService.ShowInformationMessage(Properties.Resources.Text_CannotFindDatasheetWithThisURLsMask, string.Join(Environment.NewLine, errorFilenames));
				}
				if (resultParameters.Any())
				{
					// The message is "ResultDropFiles" followed directly by the parameter strings,
					// joined by newlines.
					string message = "ResultDropFiles" + string.Join(Environment.NewLine, resultParameters.ToArray());
					PostNewRevisionWMMessage(message);
				}
			}
			else
			{
				ItemLinkParameters parameters2 = Utils.GetItemLinkParameters(base.Revision);
				// Entries marked Deleted or lacking a file name are not shown.
				if (!string.Equals(parameters2.State, "Deleted", StringComparison.Ordinal) && !string.IsNullOrEmpty(parameters2.FileName))
				{
					AddDatasheetFor(parameters2);
				}
			}
		}
	}

	private string ReleaseDropFile(string fileName)
	{
		if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
		{
			return string.Empty;
		}
		return PrepareParametersForReleaseFile(fileName).ToString();
	}

	private ItemLinkParameters PrepareParametersForReleaseFile(string fileName, string fileHash = null, string fileCaption = null)
	{
		// The folder GUID comes from a BeginUpdate or DropFiles command; without it, no release is
		// attempted.
		if (string.IsNullOrEmpty(componentFolderGUID))
		{
			throw new Exception(Properties.Resources.Text_DatasheetReleaseFailed);
		}
		fileHash = fileHash ?? Utils.GetFileHash(fileName);
		fileCaption = fileCaption ?? Path.GetFileNameWithoutExtension(fileName);
		string fullFileName;
		string itemGUID = Utils.ReleaseFileToVault(base.Vault, componentFolderGUID, fileName, fileHash, fileCaption, out fullFileName);
		// A fresh GUID is used and ItemLinkGUID is left empty because no link exists yet; FileName
		// is the full name reported by ReleaseFileToVault.
		return new ItemLinkParameters
		{
			GUID = Guid.NewGuid().ToString(),
			ItemGUID = itemGUID,
			ItemLinkGUID = string.Empty,
			VaultGUID = base.Vault.GetVaultGUID(),
			FileName = fullFileName,
			FileSize = Utils.GetFileSize(fileName),
			FileHash = fileHash,
			FileCaption = fileCaption,
			State = "Inserted"
		};
	}

	private void PostNewRevisionWMMessage(string message)
	{
		// The string is copied to unmanaged memory and its pointer is passed as lParam; this
		// method does not free it.
		global::VaultExplorer.Common.WindowsApi.User32.PostMessage(mainFormHwd, 3000u, IntPtr.Zero, Marshal.StringToHGlobalAuto(message));
	}
}
