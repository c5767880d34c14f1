/*
 * View model for a revision's simulation-model preview. SetState cancels still-pending vault
 * requests and asks the vault for the revision's predefined released data files. The callback
 * fills ReleasedDocumentsList, attaches document-kind images and selects the first entry whose
 * DocKind is "SimModel". Selecting an entry drives the owned PreviewHost's manager to load that
 * file, and when the manager asks for a SimModel preview, this view model supplies itself. The
 * constructor also queues a background start of the "Sch" and "Sim" support servers when their
 * global references are still null.
 */
using Melnotro.Controls.Wpf;

using DevExpress.Mvvm.Native;

using DXP;

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using System.Windows.Threading;

using VaultExplorer.Common.Classes;
using VaultExplorer.Common.Entities.SDK;
using VaultExplorer.Common.EventArguments;
using VaultExplorer.Common.Managers;
using VaultExplorer.Common.RevisionAspects.Classes;
using VaultExplorer.Common.RevisionAspects.Utils;
using VaultExplorer.Common.Utils;
using VaultExplorer.Common.Wpf.Utils.GridTreeViewExtensions;
using Helpers = VaultExplorer.Common.RevisionAspects.Utils.Helpers;


namespace Plugins.RevisionAspects.Previews.Wpf;


public sealed class SimModelPreviewViewModel : SimModelSimplePreviewModel
{
	public ObservableCollection<EdmRecordWrapper> ReleasedDocumentsList { get; } = [];
	/// <summary>
	/// The host's WinForms content control, whose child is swapped between the WPF element host and
	/// the manager's basic preview control.
	/// </summary>
	public Control MiniViewer => previewHost.Content;

	public string MessagePanelDisplayText
	{
		get
		{
			return messagePanelDisplayText;
		}
		set => Set(ref messagePanelDisplayText, value);
	}

	public double MessagePanelFontSize
	{
		get
		{
			return messagePanelFontSize;
		}
		set => Set(ref messagePanelFontSize, value);
	}

	public bool MessagePanelIsVisible
	{
		get
		{
			return messagePanelIsVisible;
		}
		set => Set(ref messagePanelIsVisible, value);
	}

	public bool PreviewExists
	{
		get
		{
			return previewExists;
		}
		set => Set(ref previewExists, value);
	}

	public bool ParametersExist
	{
		get
		{
			// Derived from the base class's ParametersList on every read, so it has no backing
			// field or setter.
			return ParametersList.Count > 0;
		}
	}

	public EdmRecordWrapper SelectedDataFolder
	{
		get
		{
			return selectedDataFolder;
		}
		set => SetAndRun(ref selectedDataFolder, value, OnChangedFocusedRow);
	}


	public SimModelPreviewViewModel()
	{
		// Handlers run in subscription order, so the host's own handler runs first; this one then
		// sets e.Preview to this instance unconditionally, so this view model is what the manager
		// receives for SimModel.
		previewHost.Manager.CreatePreviewRequested += OnCreatePreviewRequested;
		MessagePanelDisplayText = Plugins.RevisionAspects.Previews.Wpf.Properties.Resources.Message_NoAvailableParameters;
		MessagePanelFontSize = 8;
		PreviewExists = true;
		// The server is started by name; the calls below queue it at Background priority, so it
		// runs only after the current dispatcher work has finished.
		void RegisterSupportServer(string serverName)
		{
			GlobalVars.Client.StartServer(serverName);
		}
		if (SCH.GlobalVars.SchServer is null)
		{
			Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, RegisterSupportServer, "Sch");
		}
		if (Helpers.SimSupportServer is null)
		{
			Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, RegisterSupportServer, "Sim");
		}
	}


	public override void SetState(IEDMS_Vault vault, IULB_Item item, IULB_ItemRevision revision)
	{
		// If any argument is null, the method returns before the base state, pending requests or
		// the document list are touched.
		if (vault is null || item is null || revision is null)
		{
			return;
		}

		base.SetState(vault, item, revision);
		// Cancels callbacks of earlier requests that are still pending, so a late result for a
		// previous revision cannot refill the list.
		InvalidateAsyncResults();
		RevisionDetailsFrame?.SetOnSummaryFrame_RetrievingAspectSummary(AspectName);
		AsyncCallbackDXP callback = new();
		callback.OnRecieveResult += OnRecieveDataFilesResult;
		var asyncResult = IEDMS_VaultHelper.GetDataFilesForItemRevision(vault, revision.GetGUID(), new TULB_ReleasedFileTypeSet(TULB_ReleasedFileType.TULB_ReleasedFileType_Predefined), new TEDMS_VaultFlagSet(), callback);
		// Only requests still pending are tracked, so that InvalidateAsyncResults can cancel them.
		if (!asyncResult.IsDone())
		{
			asyncResultList.Add(asyncResult);
		}
	}

	public override string GetSummaryString()
	{
		if (Revision is not null && string.IsNullOrEmpty(ErrorText))
		{
			// With no error, Text_Preview is formatted with the revision's HRID; otherwise
			// ErrorText is returned as is, even when Revision is null.
			return string.Format(Plugins.RevisionAspects.Previews.Wpf.Properties.Resources.Text_Preview, Revision.GetHRID());
		}
		return ErrorText;
	}

	public override string GetRetrievingSummaryString()
	{
		return Plugins.RevisionAspects.Previews.Wpf.Properties.Resources.Message_RetrievingSimModel;
	}

	public override string GetNoSummaryString()
	{
		return Plugins.RevisionAspects.Previews.Wpf.Properties.Resources.Message_SimModelNotAvailable;
	}


	private void OnChangedFocusedRow(EdmRecordWrapper data)
	{
		// A non-file row or a missing vault resets the manager with an empty message, which also
		// clears the host's content through PreviewManagerEx.Reset.
		if (data is not FileWrapper file || Vault is null)
		{
			previewHost.Manager.Reset(string.Empty);
			PreviewExists = false;
			return;
		}
		string filePath = file.HRID;
		var previewType = Helpers.GetPreviewType(Path.GetExtension(filePath));
		// False for SimModel and Empty preview types and true for all other types.
		PreviewExists = previewType is not PreviewType.SimModel and not PreviewType.Empty;
		previewHost.Manager.SetState(Vault, filePath, Revision.GetGUID(), TULB_ReleasedFileType.TULB_ReleasedFileType_Predefined);
	}

	private void OnCreatePreviewRequested(object? sender, PreviewManagerEx.CreatePreviewRequestedEventArgs e)
	{
		if (e.Type is PreviewType.SimModel)
		{
			e.Preview = this;
		}
	}

	private void OnRecieveDataFilesResult(object? sender, AsyncCallbackEventArgs e)
	{
		// The list is cleared first, so a failed or throwing result leaves it empty rather than
		// holding the previous revision's files.
		ReleasedDocumentsList.Clear();
		try
		{
			var folderResult = (IULB_DataFoldersResult)e.Result;
			asyncResultList.Remove(folderResult);
			if (IEDM_AsyncBasicResultHelper.GetResult(folderResult).GetSuccess())
			{
				ReleasedDocumentsList.LoadFromFolderResult(folderResult, TULB_ReleasedFileType.TULB_ReleasedFileType_Predefined);
			}
			else
			{
				ErrorText = IEDM_AsyncBasicResultHelper.GetResult(folderResult).GetMessage();
			}
		}
		catch (Exception ex)
		{
			// Any exception, including a failed cast of the result, is logged, and its message
			// becomes the summary's error text.
			Logger.Debug(ex);
			ErrorText = ex.Message;
		}
		finally
		{
			if (ReleasedDocumentsList.Count == 0)
			{
				RevisionDetailsFrame?.SetOnSummaryFrame_UpdateAspectSummary(AspectName);
			}
			else
			{
				List<string> allHrids = [];
				// Collects the DocKind of every entry, children included, for one image lookup
				// shared by all entries.
				GetAllHRID(ReleasedDocumentsList, allHrids);
				var images = CommonImagesManager.Instance.GetDocumentKindsWithImagePaths(allHrids);
				// Iterates over a copy of the collection.
				ReleasedDocumentsList.ToList().ForEach(i => i.UpdateImages(images));
			}
			// Runs in every case; when no "SimModel" entry exists, null is selected, which resets
			// the preview through OnChangedFocusedRow.
			SelectedDataFolder = ReleasedDocumentsList.FirstOrDefault(w => w.DocKind == "SimModel");
		}
	}

	protected override void PopulateModelDetails(string filePath)
	{
		// Cleared before the base call.
		PreviewExists = false;
		base.PopulateModelDetails(filePath);
		// Computed after the base call, so it reflects the parameters as they stand once the base
		// method returns.
		MessagePanelIsVisible = !ParametersExist;
		OnPropertyChanged();
	}

	/// <summary>
	/// Cancels each pending callback and then forgets all of them.
	/// </summary>
	private void InvalidateAsyncResults()
	{
		foreach (IEDM_AsyncResult asyncResult in asyncResultList)
		{
			asyncResult.CancelCallback();
		}
		asyncResultList.Clear();
	}

	private void GetAllHRID(IEnumerable<EdmRecordWrapper> parent, IList<string> currentData)
	{
		// A null or empty collection ends the recursion.
		if (parent is null || !parent.Any())
		{
			return;
		}

		// Depth-first: a folder with two child files yields three DocKind values, with the
		// folder's first.
		foreach (EdmRecordWrapper item in parent)
		{
			currentData.Add(item.DocKind);
			GetAllHRID(item.Children, currentData);
		}
	}


	/// <summary>
	/// Pending requests: added in SetState, removed when their callback arrives, and cleared by
	/// InvalidateAsyncResults.
	/// </summary>
	private readonly List<IEDM_AsyncResult> asyncResultList = [];
	private readonly PreviewHost previewHost = new();

	private EdmRecordWrapper selectedDataFolder;
	private bool previewExists;
	private bool messagePanelIsVisible;
	private double messagePanelFontSize;
	private string messagePanelDisplayText;
}
