/*
 * Backs a preview panel that shows the parts used by one item revision: a grid of its child BOM
 * entries, a list of item and revision parameters, and two mini viewers, one for schematic-library
 * models and one for PCB-library and simulation models. SetState clears the old state, fills the
 * parameter list from the item, and starts two asynchronous vault requests: one for the revision
 * and one for its BOM. Each request carries the current revision id in its async context. Each
 * callback drops results whose stored id no longer matches, so replies from an earlier selection
 * are ignored. When the BOM arrives, a preferred row per viewer is chosen and its main data file
 * is fetched and handed to that viewer's preview manager. Selecting a grid row later runs the same
 * preview path for that row.
 */
using Melnotro.Controls.Wpf.ColumnSettings;

namespace Plugins.RevisionAspects.Previews.Wpf.HWPartPreview
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Text;
    using System.Windows;
    using System.Windows.Forms;
    using System.Windows.Input;
                
    using DXP;

    using VaultExplorer.Common.Constants;
    using VaultExplorer.Common.Entities.SDK;
    using VaultExplorer.Common.Entities.SDK.Extensions;
    using VaultExplorer.Common.EventArguments;
    using VaultExplorer.Common.Managers;
    using VaultExplorer.Common.RevisionAspects.Classes;
    using VaultExplorer.Common.RevisionAspects.Classes.BasicPreviews;
    using VaultExplorer.Common.Wpf.Classes;
    using VaultExplorer.Common.Utils;
    using VaultExplorer.Common.Wpf.Classes.Grid;
    using VaultExplorer.Common.Wpf.ViewModels;
    using VaultExplorer.Common.Licensing;
    using VaultExplorer.Common.Wpf.Controlls.DataGrid;
    using VaultExplorer.Common.Wpf.Controlls.Popup;

    public sealed class HWPartPreviewViewModel : RevisionAspectGridViewModelBase
    {
        #region Private Fields

        /// <summary>
        /// Key under which each asynchronous request stores the revision id it was issued for;
        /// every callback compares it with the current RevisionID before touching any state.
        /// </summary>
        private const string CurrentRevisionId = "CurrentRevisionId";

        /// <summary>
        /// Content-type GUIDs compared against ItemWrapper.ContentTypeGUID. GetPreviewManager and
        /// IsPreferredFileForContentType use them to pick a viewer and the file extension to
        /// accept.
        /// </summary>
        private const string SchLibContentType = "CB22DA24-E317-11DF-B822-12313F0024A2";
        private const string HarnessSchLibContentType = "152706E5-21EA-42FD-A924-BE2BA9348771";
        private const string PcbLibContentType = "CB09A478-E317-11DF-B822-12313F0024A2";
        private const string SimModelContentType = "CB8A2ED6-E317-11DF-B822-12313F0024A2";
        private const string ExtPcbLibContentType = "CC812175-A0A1-11ED-9735-02434D045006";
        /// <summary>
        /// Rows with this content type are passed over when GetObjectsForSelectedNode picks the
        /// folder for the export popup.
        /// </summary>
        private const string FolderSkippedContentType = "CB3C11C4-E317-11DF-B822-12313F0024A2";

        /// <summary>
        /// Serializes SetState so that a clear and reload is not interleaved with another one.
        /// </summary>
        private readonly object lockSetState;
        /// <summary>
        /// Viewer host for rows whose content type is SchLib or HarnessSchLib; GetPreviewManager
        /// routes every other content type to previewPcbLib.
        /// </summary>
        private readonly PreviewHost previewSchLib;
        private readonly PreviewHost previewPcbLib;

        private ItemWrapper selectedItemWrapper;
        /// <summary>
        /// Holds the request object returned by Vault.GetBOMHierarchy for the current revision.
        /// </summary>
        private IULB_ItemRevisionNodesResult vaultRequestBOM;
        /// <summary>
        /// Field names of the first three entries produced by GetColumns, returned as
        /// ColumnsDefaultNames.
        /// </summary>
        private static readonly string[] defaultColumns = new[] { "Item", "ContentType", "VaultHRID" };

        #endregion

        #region Public Properties

        public Dictionary<string, ColumnVisibilityViewModel> ColumnVisibility { get; }
        public ObservableCollection<ParamWrapper> Parameters { get; }
        public ObservableCollection<ItemWrapper> BomList { get; }
        public ObservableCollection<ItemWrapper> SelectedItems { get; }
        public Control MiniViewerSchLIb => this.previewSchLib.Content;
        public Control MiniViewerPcbLIb => this.previewPcbLib.Content;
        /// <summary>
        /// Setting a row starts loading that row's preview through LoadSelectedItem, which goes to
        /// the viewer matching its content type.
        /// </summary>
        public ItemWrapper SelectedItemWrapper
        {
            get => selectedItemWrapper;
            set => SetAndRun(ref selectedItemWrapper, value, LoadSelectedItem);
        }
        public ICommand ContextMenuCommand { get; }
        public ICommand NavigateToCommand { get; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Runs under lockSetState. Only the vault and revision are compared to detect a repeat
        /// call; a changed item with the same revision counts as a repeat and is not reloaded.
        /// </summary>
        public override void SetState(IEDMS_Vault vault, IULB_Item item, IULB_ItemRevision revision)
        {
            lock (this.lockSetState)
            { 
                if (Vault == vault && Revision == revision)
                {
                    // If we are setting the state to the same item, there is no need to reload the control. Simply update the summary.
                    this.UpdateFrameSummary();
                    return;
                }

                // The base call must come first, because Clear, LoadParameters and the requests
                // below read Vault, Item, Revision and RevisionID from the new state.
                base.SetState(vault, item, revision);

                // Empties the BOM grid and parameter list and resets both viewers, so no rows or
                // previews from the previous revision remain while the new requests run.
                this.Clear();

                ApplyColumnsVisibilityPreferencesCore(ColumnVisibility.Values);

                if (this.Item != null)
                {
                    // Item parameters are added now. Revision parameters are appended later by
                    // Callback_OnRecieveItemRevisionsResult, so both sets end up in the same list.
                    LoadParameters(this.Item as IEDM_ParameterizedRecord);
                }

                if (this.Revision != null && this.Vault != null)
                {
                    // Puts the summary frame into its retrieving state. LoadPriviewsForModels
                    // switches it to the final summary once the BOM callback finishes.
                    this.RevisionDetailsFrame?.SetOnSummaryFrame_RetrievingAspectSummary(this.AspectName);
                    GetItemRevisions();
                    GetBOMHierarchy();
                }
            }
        }

        /// <summary>
        /// Builds a sentence from BomList counts grouped by content type, with rows lacking a data
        /// revision counted as "Unknown Type". For example, two SchLib rows and one PcbLib row give
        /// the keys in sorted order PcbLib then SchLib, so the result reads "1 &lt;PcbLib name&gt;
        /// and 2 &lt;SchLib name&gt;". An empty BOM uses the no-model text instead.
        /// </summary>
        public override string GetSummaryString()
        {
            string summaryString = Properties.Resources.Text_PartModels;
            string revisionDisplayText = this.Revision != null ? this.Revision.GetHRID() : string.Empty;
            if (BomList.Any())
            {
                var uniqueSchContentTypes = new SortedDictionary<string, int>();
                foreach (var bomList in BomList)
                {
                    var schDisplayText = bomList.DataRevision == null ? "Unknown Type" : bomList.ContentTypeGUID;
                    if (uniqueSchContentTypes.ContainsKey(schDisplayText))
                    {
                        uniqueSchContentTypes[schDisplayText]++;
                    }
                    else
                    {
                        uniqueSchContentTypes.Add(schDisplayText, 1);
                    }
                }

                StringBuilder sb = new StringBuilder();
                // The separator is chosen before each entry except the first: the localized "and"
                // text before the last one and a comma before any other. Three types therefore
                // read "A, B and C".
                for (int i = 0; i < uniqueSchContentTypes.Count; i++)
                {
                    KeyValuePair<string, int> row = uniqueSchContentTypes.ElementAt(i);
                    if (sb.Length != 0)
                    {
                        sb.Append((i == uniqueSchContentTypes.Count - 1) ? " " + Properties.Resources.Text_and + " " : ", ");
                    }

                    // Turns the grouped key into a display name; the "Unknown Type" key is passed
                    // through the same call.
                    string count = Constants.GetFriendlyNameFromContentTypeGUID(row.Key);
                    sb.AppendFormat("{0} {1} ", row.Value, count);
                }

                if (sb.Length > 0)
                {
                    summaryString = string.Format(Properties.Resources.Text_RevisionUses, revisionDisplayText, sb);
                }
            }
            else
            {
                summaryString = string.Format(Properties.Resources.Text_RevisionHasNoModel, revisionDisplayText);
            }

            return summaryString;
        }

        public override string GetRetrievingSummaryString()
        {
            return Properties.Resources.SummaryStringRetrievingHWPart;
        }

        public override string GetNoSummaryString()
        {
            return Properties.Resources.NoSummaryStringRetrievingHWPart;
        }

        /// <summary>
        /// Grid arguments raised outside a row, such as on a header, do not navigate. Other
        /// argument types go straight to the base implementation.
        /// </summary>
        public override void DoNavigateTo(object args)
        {
            var gridArgs = args as GridViewCommandParameter;
            if (gridArgs != null && !gridArgs.InRow)  
            {
                return;
            }

            base.DoNavigateTo(args);
        }

        #endregion

        #region Protected methods
        
        /// <summary>
        /// Returns false and empty ids when no row is selected; otherwise the ids come from the
        /// selected row.
        /// </summary>
        protected override bool GetItemNavigateToIDs(out string vaultId, out string itemId, out string revisionId)
        {
            vaultId = itemId = revisionId = string.Empty;
            if (this.SelectedItemWrapper == null)
            {
                return false;
            }

            vaultId = this.SelectedItemWrapper.VaultGUID;
            itemId = this.SelectedItemWrapper.ItemGUID;
            revisionId = this.SelectedItemWrapper.RevisionGUID;
            
            return true;
        }
        
        /// <summary>
        /// Builds a column map from header to "True" or "False" for visibility, in the order the
        /// column view models sort by. OnLoadExportedData supplies the rows when the provider asks
        /// for data.
        /// </summary>
        protected override IEDMS_GridDataProvider CreateAndInitExportDataProvider()
        {
            var columns = new DictionaryWideString();
            int _temp;
            foreach (var column in ColumnVisibility.OrderBy(_ => _.Value))
            {
                IEDMS_DictionaryWideStringHelper.NewPair(columns, column.Value.Header, column.Value.Visible.ToString(),
                    out _temp);
            }

            var dataProvider = new GridViewDataProvider();
            dataProvider.OnGetData += OnLoadExportedData;
            dataProvider.SetColumns(columns);

            return dataProvider;
        }

        /// <summary>
        /// Settings key under which the grid's column layout is stored and read back.
        /// </summary>
        protected override string ColumnsSettingsKeyForItems => "Plugins.RevisionAspects.Previews.HWPartPreview.GridBOM";
        protected override IList<string> ColumnsDefaultNames => defaultColumns;

        protected override void SelectColumnsImpl()
        {
            SelectColumnsCore(ColumnVisibility.Values);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Defines the eight grid columns, all visible, with VisibleIndex 0 to 7 in the order they
        /// are yielded.
        /// </summary>
        private static IEnumerable<ColumnVisibilityViewModel> GetColumns()
        {
            yield return new ColumnVisibilityViewModel
            {
                Header = Properties.Resources.GridColumn_Item,
                FieldName = "Item",
                Visible = true,
                VisibleIndex = 0
            };
            yield return new ColumnVisibilityViewModel
            {
                Header = Properties.Resources.GridColumn_RevisionModels,
                FieldName = "ContentType",
                Visible = true,
                VisibleIndex = 1
            };
            yield return new ColumnVisibilityViewModel
            {
                Header = Properties.Resources.GridColumn_Vault,
                FieldName = "VaultHRID",
                Visible = true,
                VisibleIndex = 2
            };
            yield return new ColumnVisibilityViewModel
            {
                Header = Properties.Resources.GridColumn_Revision,
                FieldName = "Revision",
                Visible = true,
                VisibleIndex = 3
            };
            yield return new ColumnVisibilityViewModel
            {
                Header = Properties.Resources.GridColumn_Description,
                FieldName = "Description",
                Visible = true,
                VisibleIndex = 4
            };
            yield return new ColumnVisibilityViewModel
            {
                Header = Properties.Resources.GridColumn_Comment,
                FieldName = "Comment",
                Visible = true,
                VisibleIndex = 5
            };
            yield return new ColumnVisibilityViewModel
            {
                Header = Properties.Resources.GridColumn_State,
                FieldName = "State",
                Visible = true,
                VisibleIndex = 6
            };
            yield return new ColumnVisibilityViewModel
            {
                Header = Properties.Resources.GridColumn_ReleaseDate,
                FieldName = "ReleaseDate",
                Visible = true,
                VisibleIndex = 7
            };
        }

        /// <summary>
        /// Syncronous call for items by guid
        /// </summary>
        /// <param name="itemsToRetrieve"></param>
        /// <param name="giud"></param>
        /// <param name="vault"></param>
        /// <returns>Returns the items</returns>
        private static IInterfaceList GetItemsByGuid(string itemsToRetrieve, string giud, out IEDMS_Vault vault)
        {
            // Reads only from the cache and does not wait. GetObjectsForSelectedNode also passes
            // several GUIDs joined with "|" as itemsToRetrieve.
            vault = VaultManager.Instance.GetVault(giud);
            return
                vault.GetItemsByGUIDEx(
                    itemsToRetrieve,
                    new TEDMS_GetOptionSet(new[] { TEDMS_GetOption.edmsgo_UseCachedOnly }),
                    new TEDMS_VaultFlagSet(new[] { default(TEDMS_VaultFlag), TEDMS_VaultFlag.edmsvf_DontWait }),
                    null,
                    null).GetItems();
        }

        #region Commands

        /// <summary>
        /// Only grid arguments with a screen position open a popup. A header click opens the column
        /// chooser, a row click opens the export menu for the selected row, and any other place
        /// does nothing.
        /// </summary>
        private void ContextMenuExecute(GridCommandParameterBase parameter)
        {
            var gridArguments = parameter as GridViewCommandParameter;
            if (gridArguments == null)
            {
                return;
            }

            if (!gridArguments.ScreenPosition.HasValue)
            {
                return;
            }

            if (gridArguments.InColumnHeader)
            {
                ShowSelectColumnsPopup(gridArguments.ScreenPosition.Value);
            }
            else if (gridArguments.InRow)
            {
                ShowExportDataPopup(this.SelectedItemWrapper, gridArguments.ScreenPosition.Value);
            }
        }

        /// <summary>
        /// The popup gets a navigate-to entry for the row. It is also filled with the items,
        /// revisions, vault and folder gathered by GetObjectsForSelectedNode, plus a fresh export
        /// data provider.
        /// </summary>
        private void ShowExportDataPopup(ItemWrapper selectedItemRow, System.Windows.Point screenPosition)
        {
            if (selectedItemRow == null)
            {
                return;
            }

            var popup = CreateNewPopup();

            var itemsDxpInterfaceList = new InterfaceListDxp();
            var revisionsDxpInterfaceList = new InterfaceListDxp();
            // The vault comes from the row's own VaultGUID, which can differ from the vault of the
            // revision shown in the panel.
            var vault = VaultManager.Instance.GetVault(selectedItemRow.VaultGUID);
            var item = selectedItemRow.Item;

            if (selectedItemRow != null)
            {
                this.AddNavigateToMenuItemToPopup(popup, selectedItemRow.Item);
            }

            IULB_Folder folder;
            IEDMS_Vault dataVault;
            GetObjectsForSelectedNode(itemsDxpInterfaceList, revisionsDxpInterfaceList, out folder, out dataVault);
            var dataProvider = CreateAndInitExportDataProvider();
            ShowPopupExCore(screenPosition, popup, dataProvider, vault, folder, itemsDxpInterfaceList,
                revisionsDxpInterfaceList, false);
        }

        /// <summary>
        /// Exports every row in BomList, whatever the grid selection is. Nothing is done if no data
        /// processor is supplied.
        /// </summary>
        private void OnLoadExportedData(List<string> argColumns, EventHandler<DataSourceEventArgs> dataProcessor)
        {
            if (dataProcessor == null)
                return;

            var selectedRows = this.BomList;
            var provider = new ExportDataProvider(dataProcessor);
            provider.LoadData(argColumns, selectedRows);
        }

        #endregion

        #region BOM
        /// <summary>
        /// Asks for the BOM one level deep, so the callback sees only the revision's direct
        /// children.
        /// </summary>
        private void GetBOMHierarchy()
        {
            var context = Vault.CreateAsyncContext();
            context.SetParameter(CurrentRevisionId, this.RevisionID);

            vaultRequestBOM = Vault.GetBOMHierarchy(
                Revision.GetGUID(),
                1,
                new(),
                CreateCallback(CallbackGetBOMOnReceiveResult),
                context);
        }

        /// <summary>
        /// Requests the revision again so that its parameters can be added in
        /// Callback_OnRecieveItemRevisionsResult.
        /// </summary>
        private void GetItemRevisions()
        {
            if (Vault != null)
            {
                var context = Vault.CreateAsyncContext();
                context.SetParameter(CurrentRevisionId, this.RevisionID);

                Vault.GetItemRevisionsByGUID(
                    Revision.GetGUID(),
                    new(),
                    CreateCallback(Callback_OnRecieveItemRevisionsResult),
                    context);
            }
        }

        private void Callback_OnRecieveItemRevisionsResult(object sender, AsyncCallbackEventArgs e)
        {
            var result = e.Result as IULB_ItemRevisionsResult;
            var revision = result?.GetFirstItemRevision();
            // Drops the reply if the panel has moved on to another revision since the request was
            // made.
            var revisionContexId = result.GetContext().GetParameter(CurrentRevisionId, string.Empty);
            if (revisionContexId != this.RevisionID)
                return;

            if (revision != null && result.GetResult().GetSuccess())
            {
                LoadParameters(revision);
            }
        }

        /// <summary>
        /// Skips names that are hidden for the user or not allowed by the license, and skips
        /// URL-type names. A description-type name becomes a link entry.
        /// </summary>
        private void LoadParameters(IEDM_ParameterizedRecord record)
        {
            var parameterCount = record.GetParameterCount();
            for (int i = 0; i < parameterCount; i++)
            {
                var paraName = record.GetParameterName(i);
                var paraValue = record.GetParameterValue(i);

                if (!string.IsNullOrEmpty(paraName) && (ColumnVisibilityHelper.IsHiddenForUser(paraName) ||
                    (!LicenseAccessibility.IsParameterAllowed(this.Vault, paraName))))
                {
                    continue;
                }

                if (!ComponentLink.IsUrl(paraName))
                {
                    ParamWrapper param = new ParamWrapper();
                    // For a link entry the parameter's value is shown as its name, and the URL
                    // comes from the parameter whose name has "Description" replaced by "URL". For
                    // example, "X Description" reads "X URL".
                    param.IsURL = ComponentLink.IsDescription(paraName);
                    param.Name = param.IsURL ? paraValue : paraName;
                    param.Value = param.IsURL ? record.GetParameterByName(paraName.Replace("Description", "URL")) : paraValue;
                    this.Parameters.Add(param);
                }
            }
        }

        /// <summary>
        /// Adds one ItemWrapper per child node that has at least one revision link and a revision
        /// the license allows. The preview and summary step in finally runs even if reading the
        /// nodes throws.
        /// </summary>
        private void CallbackGetBOMOnReceiveResult(object sender, AsyncCallbackEventArgs e)
        {
            var result = e.Result as IULB_ItemRevisionNodesResult;
            // Stale BOM replies are dropped before anything is added, so rows from an old revision
            // never reach the new list.
            var revisionContexId = result.GetContext().GetParameter(CurrentRevisionId, string.Empty);
            if (revisionContexId != this.RevisionID)
                return;

            try
            {
                var firstItemRevisionNode = result.GetFirstItemRevisionNode(); //this always returns the current revision
                var nodeCount = firstItemRevisionNode.GetNodeCount();
                for (int i = 0; i < nodeCount; i++)
                {
                    var node = firstItemRevisionNode.GetNode(i);
                    if (node.GetItemRevisionLinkCount() < 1)
                        continue;

                    var revision = node.GetItemRevision();
                    if (revision == null || !LicenseAccessibility.IsItemRevisionAllowed(revision, this.Vault))
                        continue;

                    var model = new ItemWrapper();

                    if (node.GetItemRevisionLinkCount() > 0)
                    {
                        // The first link is loaded before the revision. Anything both calls set
                        // keeps the revision's value.
                        model.Load(node.GetItemRevisionLink(0));
                    }

                    model.Load(revision);
                    this.BomList.Add(model);
                }
            }
            catch (Exception ex)
            {
                // Any failure while reading nodes is only logged at debug level; the rows added
                // before it stay in BomList.
                Logger.Debug(ex);
            }
            finally
            {
                LoadPriviewsForModels();
            }
        }

        /// <summary>
        /// Each viewer gets the first BOM row whose content type matches, checking the types in the
        /// order given. The schematic viewer tries SchLib then HarnessSchLib; the PCB viewer tries
        /// PcbLib, then SimModel, then ExtPcbLib.
        /// </summary>
        private void LoadPriviewsForModels()
        {
            LoadPriviewForContent(SchLibContentType, HarnessSchLibContentType);
            LoadPriviewForContent(PcbLibContentType, SimModelContentType, ExtPcbLibContentType);
            this.RevisionDetailsFrame?.SetOnSummaryFrame_UpdateAspectSummary(this.AspectName);
        }

        /// <summary>
        /// Earlier arguments win: a match for the first type stops the search even if later types
        /// also appear. With no match, a null row is passed and LoadSelectedItem returns without
        /// loading anything.
        /// </summary>
        private void LoadPriviewForContent(params string[] values)
        {
            ItemWrapper selectedItem = null;
            foreach (var contentTypeGUID in values)
            {
                selectedItem = BomList.FirstOrDefault(i => i.ContentTypeGUID == contentTypeGUID);
                if (selectedItem != null)
                {
                    break;
                }
            }
            LoadSelectedItem(selectedItem);
        }

        /// <summary>
        /// Stores the row's content type, vault, revision and the current revision id in the
        /// request context. CallbackGetDataFiles reads them back there, since the reply itself does
        /// not carry them.
        /// </summary>
        private void LoadSelectedItem(ItemWrapper selectedItem)
        {
            if (selectedItem == null || selectedItem.Vault == null)
            {
                return;
            }

            var modelVault = selectedItem.Vault;
            var context = modelVault.CreateAsyncContext();
            context.SetParameter("ContentTypeGUID", selectedItem.ContentTypeGUID);
            context.SetParameter("VaultGUID", selectedItem.VaultGUID);
            context.SetParameter("ItemRevision", selectedItem.RevisionGUID);
            context.SetParameter(CurrentRevisionId, this.RevisionID);

            //Get the preview for the selected Row
            modelVault.GetDataFilesForItemRevision(
                selectedItem.RevisionGUID,
                new TULB_ReleasedFileTypeSet(new[] { TULB_ReleasedFileType.ulb_rft_MainData }),
                new TEDMS_VaultFlagSet(),
                CreateCallback(CallbackGetDataFiles),
                context);
        }

        /// <summary>
        /// Looks for the main-data folder in the reply and sends its first file whose extension
        /// suits the row's content type to the viewer chosen by GetPreviewManager.
        /// </summary>
        private void CallbackGetDataFiles(object sender, AsyncCallbackEventArgs e)
        {
            var result = e.Result as IULB_DataFoldersResult;
            var vaultGUID = result.GetContext().GetParameter("VaultGUID", string.Empty);
            var vault = VaultManager.Instance.GetVault(vaultGUID);
            // The vault is looked up again from the GUID stored with the request, so a vault that
            // is no longer known ends the callback.
            if (vault == null) return;

            var contentTypeGUID = result.GetContext().GetParameter("ContentTypeGUID", string.Empty);
            var revisionGUID = result.GetContext().GetParameter("ItemRevision", string.Empty);
            var revisionName = vault.ItemRevisionByGUID(revisionGUID)?.GetName();
            var requiredReleasedFileType = Helpers.ULB_ReleasedFileTypeToString(TULB_ReleasedFileType.ulb_rft_MainData);
            
            // This check runs after the vault and name lookups but before any viewer is touched,
            // so a late reply cannot overwrite a newer preview.
            var revisionContexId = result.GetContext().GetParameter(CurrentRevisionId, string.Empty);
            if (revisionContexId != this.RevisionID)
                return;

            var folders = result.GetDataFolders();
            for (int i = 0; i < folders.GetCount(); i++)
            {
                var folder = folders.Get(i) as IULB_DataFolder;

                // Folder HRIDs are compared, ignoring case, with the string form of the main-data
                // file type.
                if (string.Equals(folder?.GetHRID(), requiredReleasedFileType, StringComparison.OrdinalIgnoreCase))
                {
                    IULB_DataFile prefferedFile = GetPrefferedDatFile(folder, contentTypeGUID);
                    if (prefferedFile != null)
                    {
                        GetPreviewManager(contentTypeGUID).SetState(vault, prefferedFile.GetHRID(), revisionGUID, TULB_ReleasedFileType.ulb_rft_MainData, revisionName);
                    }
                }
            }
        }

        /// <summary>
        /// SchLib and HarnessSchLib, compared ignoring case, go to the schematic viewer; any other
        /// content type, empty included, goes to the PCB viewer.
        /// </summary>
        private PreviewManager GetPreviewManager(string contentTypeGUID)
        {
            if (string.Equals(contentTypeGUID, SchLibContentType, StringComparison.OrdinalIgnoreCase)
                || string.Equals(contentTypeGUID, HarnessSchLibContentType, StringComparison.OrdinalIgnoreCase))
                return previewSchLib.Manager;

            return previewPcbLib.Manager;
        }

        /// <summary>
        /// Returns the first file, in folder order, that IsPreferredFileForContentType accepts. A
        /// null folder or a blank content type gives null.
        /// </summary>
        private IULB_DataFile GetPrefferedDatFile(IULB_DataFolder folder, string contentTypeGUID)
        {
            if (folder != null && !string.IsNullOrWhiteSpace(contentTypeGUID))
            {
                var fileCount = folder.GetFileCount();
                for (var j = 0; j < fileCount; j++)
                {
                    IULB_DataFile file = folder.GetFile(j);
                    if (IsPreferredFileForContentType(file.GetHRID(), contentTypeGUID))
                    {
                        return file;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// The extension is lower-cased, so "Part.SchLib" matches ".schlib". A name with no
        /// extension, or a content type not listed in the switch, returns false.
        /// </summary>
        private bool IsPreferredFileForContentType(string hrid, string contentTypeGUID)
        {
            var ext = Path.GetExtension(hrid).ToLower();
            if (string.IsNullOrWhiteSpace(ext))
                return false;

            // The switch matches the GUID constants exactly, including letter case.
            switch (contentTypeGUID)
            {
                case SchLibContentType:
                    {
                        if (ext == ".schlib")
                            return true;
                        break;
                    }
                case HarnessSchLibContentType:
                    {
                        if (ext == ".harnesslib")
                            return true;
                        break;
                    }
                // PcbLib and ExtPcbLib both accept ".pcblib" files.
                case PcbLibContentType:
                case ExtPcbLibContentType:
                    {
                        if (ext == ".pcblib")
                            return true;
                        break;
                    }
                case SimModelContentType:
                    {
                        if (ext == ".simmodel")
                            return true;
                        break;
                    }
            }

            return false;
        }

        #endregion

        private void Clear()
        {
            this.BomList.Clear();
            this.Parameters.Clear();
            // Both viewers are reset to an empty state, so no preview from the previous revision
            // stays visible.
            this.previewPcbLib.Manager.Reset(string.Empty);
            this.previewSchLib.Manager.Reset(string.Empty);
        }
        #endregion

        #region Helper methods
        /// <summary>
        /// Fills the item and revision lists for the export popup from the selected row and the
        /// grid selection. If the selection spans more than one vault it returns at once, with
        /// vault and folder null and both lists empty.
        /// </summary>
        private void GetObjectsForSelectedNode(InterfaceListDxp selectedItems, InterfaceListDxp selectedRevisions,
            out IULB_Folder folder, out IEDMS_Vault vault)
        {
            vault = null;
            folder = null;
            var uniqueGuids = SelectedItems.GroupBy(x => x.VaultGUID).Count();
            if (uniqueGuids > 1)
            {
                return;
            }

            // The parent item comes from the selected row's vault. The vault found here is also
            // used for the second lookup and the folder lookup.
            var items = GetItemsByGuid(SelectedItemWrapper.ItemGUID, SelectedItemWrapper.VaultGUID, out vault);

            var parentItem = items.GetCount() > 0 ? items.Get(0) as IULB_Item : null;
            if (parentItem != null)
            {
                selectedItems.Add(parentItem);
            }

            // The selected row's revision is added before the loop, and the loop adds the revision
            // of every selected row that has one.
            selectedRevisions.Add(SelectedItemWrapper.DataRevision);
            var selectedItemGuids = new List<string>();
            foreach (var selectedItem in this.SelectedItems.Where(i => i.DataRevision != null))
            {
                selectedRevisions.Add(selectedItem.DataRevision);
                selectedItemGuids.Add(selectedItem.ItemGUID);
            }

            // All selected item GUIDs are fetched in one cached lookup by joining them with "|".
            // Only results that are IULB_Item are added.
            items = GetItemsByGuid(string.Join("|", selectedItemGuids), vault.GetVaultGUID(), out vault);
            var retrievedItems = items;
            foreach (var item in Enumerable.Range(0, retrievedItems.GetCount()).Select(i => retrievedItems.Get(i)).OfType<IULB_Item>())
            {
                selectedItems.Add(item);
            }

            // The folder comes from the first selected row whose content type is not the skipped
            // one; it stays null if no such row has a folder GUID.
            var parentFolderGUID = SelectedItems.FirstOrDefault(i => !i.ContentTypeGUID.Equals(FolderSkippedContentType))?.FolderGUID;
            if (!string.IsNullOrWhiteSpace(parentFolderGUID))
            { 
                folder = vault.FolderByGUID(parentFolderGUID);
            }
        }

        #endregion
    }
}
