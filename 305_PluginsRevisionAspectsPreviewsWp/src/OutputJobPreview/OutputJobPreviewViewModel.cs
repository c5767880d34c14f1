/*
 * A grid view model for a revision aspect that lists the output media of an output job file, with
 * each medium's outputers as children. SetState clears the list, detaches the handler from the
 * previous request and asks the vault for the revision's external-reference data files, storing
 * the revision GUID in the async context. The callback takes the first file of the first folder,
 * finds it through the vault file cache, builds its local path and passes it to
 * ConvertDataToWrapper. ConvertDataToWrapper opens the document, builds the rows and counts
 * distinct outputers for the summary text. The callback's finally block updates the summary frame
 * on every path.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media;
using Melnotro.Controls.Wpf.ColumnSettings;
using Melnotro.Controls.Wpf.Resources;
using DXP;
using EDP;
using VaultExplorer.Common.Classes;
using VaultExplorer.Common.Entities.SDK;
using VaultExplorer.Common.EventArguments;
using VaultExplorer.Common.Managers;
using VaultExplorer.Common.Utils;
using VaultExplorer.Common.Utils.Wpf;
using VaultExplorer.Common.Wpf.Classes;
using VaultExplorer.Common.Wpf.Commands;
using VaultExplorer.Common.Wpf.ViewModels;

namespace Plugins.RevisionAspects.Previews.Wpf.OutputJobPreview
{
    public sealed class OutputJobPreviewViewModel : RevisionAspectGridViewModelBase
    {
        private const int OutputMediumImageIndex = 277;

        /// <summary>
        /// These entries match the FieldName values that GetColumns yields.
        /// </summary>
        private static IList<string> defaultColumns = new List<string>() { "Name", "DataSource", "Description" };

        /// <summary>
        /// GetJobCategoryImageIndexByType uses this map to pick a medium's image from its type
        /// string. Types missing from the map get no image.
        /// </summary>
        private static Dictionary<string, int> categoryImageTypeAndIndexes = new Dictionary<string, int>() {
            { "Print", OutputMediumImageIndex },
            { "PDF", 278 },
            { "Web", 279 },
            { "Generate Files", 280 },
            { "Multimedia", 281 }
        };

        /// <summary>
        /// GetSummaryString reads this value only when JobsList has rows. A stale count therefore
        /// does not appear after SetState clears the list.
        /// </summary>
        private int countUniqueOutputers;

        /// <summary>
        /// The current request is kept so that SetState can detach its handler. A late result from
        /// an earlier revision then no longer reaches this instance.
        /// </summary>
        private AsyncCallbackDXP callbackGetDataFiles;

        public ICommand ContextMenuCommand { get; }

        /// <summary>
        /// Built once per instance from GetColumns and keyed by FieldName. For example, "Name" maps
        /// to the column at VisibleIndex 0.
        /// </summary>
        public Dictionary<string, ColumnVisibilityViewModel> ColumnVisibility { get; } = GetColumns().ToDictionary(column => column.FieldName, column => column);

        public ObservableCollection<JobWrapper> JobsList { get; } = new ObservableCollection<JobWrapper>();

        public OutputJobPreviewViewModel()
        {
            ContextMenuCommand = new GridEventCommand(ContextMenuExecute);
        }

        public override string GetNoSummaryString()
        {
            return Properties.Resources.NoSummaryStringRetrievingOutputJob;
        }

        public override string GetRetrievingSummaryString()
        {
            return Properties.Resources.RetrievingSummaryStringOutputJob;
        }

        /// <summary>
        /// For example, three distinct outputers give the ActiveOutputers text formatted with 3.
        /// </summary>
        public override string GetSummaryString()
        {
            if (!JobsList.Any())
            {
                return Properties.Resources.Text_NoDataToDisplay;
            }

            return string.Format(Properties.Resources.Text_ActiveOutputers, countUniqueOutputers);
        }

        /// <summary>
        /// Saved column visibility is applied, the rows are cleared and the summary is set to
        /// retrieving before any early return. A null vault or null revision therefore leaves an
        /// empty list and sends no request.
        /// </summary>
        public override void SetState(IEDMS_Vault vault, IULB_Item item, IULB_ItemRevision revision)
        {
            base.SetState(vault, item, revision);

            ApplyColumnsVisibilityPreferencesCore(ColumnVisibility.Values);

            JobsList.Clear();

            RevisionDetailsFrame?.SetOnSummaryFrame_RetrievingAspectSummary("E9000C99-6C75-4F7F-A079-55D104151680");

            if (callbackGetDataFiles != null)
            {
                callbackGetDataFiles.OnRecieveResult -= CallbackGetDataFilesOnRecieveResult;
            }

            if (vault == null)
            {
                return;
            }

            callbackGetDataFiles = new AsyncCallbackDXP();
            callbackGetDataFiles.OnRecieveResult += CallbackGetDataFilesOnRecieveResult;

            IEDM_AsyncContext iEDM_AsyncContext = IEDMS_VaultHelper.CreateAsyncContext(vault);
            if (revision == null)
            {
                return;
            }

            // The revision GUID travels in the context under "ItemRevision". The callback reads it
            // back for the cache lookup and stops if it is blank.
            iEDM_AsyncContext.SetParameter("ItemRevision", revision.GetGUID());
            // Only the external-reference released file type is requested. The result arrives
            // through CallbackGetDataFilesOnRecieveResult.
            IEDMS_VaultHelper.GetDataFilesForItemRevision(vault, revision.GetGUID(), new TULB_ReleasedFileTypeSet(new TULB_ReleasedFileType[1] { TULB_ReleasedFileType.ulbrftEXTERNAL_REF }), new TEDMS_VaultFlagSet(), callbackGetDataFiles, iEDM_AsyncContext);
        }

        protected override string ColumnsSettingsKeyForItems => "Plugins.RevisionAspects.Previews.OutputJob.GridItems";

        protected override IList<string> ColumnsDefaultNames => defaultColumns;

        protected override void SelectColumnsImpl()
        {
            SelectColumnsCore(ColumnVisibility.Values);
        }

        /// <summary>
        /// Yields the three columns in display order, with VisibleIndex 0, 1 and 2, and all of them
        /// visible by default.
        /// </summary>
        private static IEnumerable<ColumnVisibilityViewModel> GetColumns()
        {
            yield return new ColumnVisibilityViewModel()
            {
                Header = Properties.Resources.GridColumn_Items,
                FieldName = "Name",
                Visible = true,
                VisibleIndex = 0
            };

            yield return new ColumnVisibilityViewModel()
            {
                Header = Properties.Resources.GridColumn_DataSource,
                FieldName = "DataSource",
                Visible = true,
                VisibleIndex = 1
            };

            yield return new ColumnVisibilityViewModel()
            {
                Header = Properties.Resources.GridColumn_OutputDescription,
                FieldName = "Description",
                Visible = true,
                VisibleIndex = 2
            };
        }

        /// <summary>
        /// The column chooser opens only for a GridViewCommandParameter that has a screen position
        /// and was raised on a column header. Other parameters are ignored.
        /// </summary>
        private void ContextMenuExecute(GridCommandParameterBase parameter)
        {
            if (parameter is GridViewCommandParameter e)
            {
                if (e.ScreenPosition.HasValue && e.InColumnHeader)
                {
                    ShowSelectColumnsPopup(e.ScreenPosition.Value);
                }
            }
        }

        private void CallbackGetDataFilesOnRecieveResult(object sender, AsyncCallbackEventArgs e)
        {
            try
            {
                IULB_DataFoldersResult  iULB_DataFoldersResult = e.Result as IULB_DataFoldersResult;
                IInterfaceList dataFolders = IULB_DataFoldersResultHelper.GetDataFolders(iULB_DataFoldersResult);
                string parameter = IEDM_AsyncResultHelper.GetContext(iULB_DataFoldersResult).GetParameter("ItemRevision", string.Empty);
                // A missing revision id, a null folder list or an empty folder list ends the
                // method here. The finally block still updates the summary.
                if (string.IsNullOrWhiteSpace(parameter) || dataFolders == null || dataFolders.GetCount() == 0)
                {
                    return;
                }

                // Only the first data folder and, within it, the first file are used.
                IULB_DataFolder iULB_DataFolder = dataFolders.Get(0) as IULB_DataFolder;

                if (iULB_DataFolder.GetFileCount() > 0)
                {
                    string hRID = IULB_DataFolderHelper.GetFile(iULB_DataFolder, 0).GetHRID();
                    // The cached files for the revision are looked up with a flag set that holds
                    // EDMS_VAULT_FLAG_NO_DOWNLOADING.
                    IEDM_AsyncFileResult cachedFilesForItemRevision = IEDMS_VaultFileCacheHelper.GetCachedFilesForItemRevision(EDP.Utils.GetEDMS_VaultFileCache(), Vault, parameter, new TEDMS_VaultFlagSet(new TEDMS_VaultFlag[] { TEDMS_VaultFlag.EDMS_VAULT_FLAG_NO_DOWNLOADING, default(TEDMS_VaultFlag) }), null, null);
                    if (IEDM_AsyncFileResultHelper.GetResult(cachedFilesForItemRevision).GetSuccess())
                    {
                        // The path joins the cache folder path, a subfolder named after the
                        // external-reference file type, and the file's HRID. For example, cache
                        // folder A, type string T and HRID H give A\T\H.
                        string fullFileName = Path.Combine(IEDM_AsyncFileResultHelper.GetResult(cachedFilesForItemRevision).GetFilePath(), Helpers.ULB_ReleasedFileTypeToString(TULB_ReleasedFileType.ulbrftEXTERNAL_REF), hRID);
                        ConvertDataToWrapper(fullFileName);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged at debug level. Any rows already added stay in JobsList.
                Logger.Debug(ex);
            }
            finally
            {
                // Runs after every exit, including the early returns, so the summary always leaves
                // the retrieving state.
                RevisionDetailsFrame?.SetOnSummaryFrame_UpdateAspectSummary(AspectName);
            }
        }

        /// <summary>
        /// Opens the job document through the client, using the document kind derived from its
        /// path. It adds one parent row per medium and one child row per outputer.
        /// </summary>
        private  void ConvertDataToWrapper(string fullFilePath)
        {
            string documentKindFromDocumentPath = GlobalVars.Client.GetDocumentKindFromDocumentPath(fullFilePath);
            IServerDocument iServerDocument = IClientHelper.OpenDocument(GlobalVars.Client, documentKindFromDocumentPath, fullFilePath);
            // If the document cannot be opened, the list stays empty and countUniqueOutputers
            // keeps its earlier value.
            if (iServerDocument == null)
            {
                return;
            }

            // The outputer itself is the key, so an outputer that appears under two media is
            // counted once.
            Dictionary<IOutputer, string> dictionary = new Dictionary<IOutputer, string>();
            try
            {
                IWSM_OutputJobDocument jobDocument = iServerDocument as IWSM_OutputJobDocument;
                // Math.Max turns a negative count into an empty range. Media whose type string is
                // "Web" are left out.
                IEnumerable<IOutputMedium> source = (from i in Enumerable.Range(0, Math.Max(0, jobDocument.GetState_OutputMediumCount()))
                                                         select IWSM_OutputJobDocumentHelper.GetState_OutputMedium(jobDocument, i) into item
                                                         where item.GetState_TypeString() != "Web"
                                                         select item);
                foreach (IOutputMedium outputMedia in source)
                {
                    JobWrapper item = ConvertOutputMediumToJobWrapper(outputMedia);
                    // The parent row is added to JobsList first, and its children are then
                    // appended to its Children collection.
                    JobsList.Add(item);
                    foreach (IOutputer item2 in from j in Enumerable.Range(0, Math.Max(0, jobDocument.GetState_MediumOutputersCount(outputMedia)))
                                                    select IWSM_OutputJobDocumentHelper.GetState_MediumOutputer(jobDocument, outputMedia, j))
                    {
                        if (!dictionary.ContainsKey(item2))
                        {
                            dictionary.Add(item2, item2.DM_GetDocumentKind());
                        }

                        JobWrapper child = ConvertOutputerToJobWrapper(item2);
                        item.Children.Add(child);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception part way through keeps the rows built so far. The outputers
                // collected up to that point are still counted below.
                Logger.Debug(ex);
            }

            countUniqueOutputers = dictionary.Count;
        }

        /// <summary>
        /// A medium becomes a parent row whose image is chosen from categoryImageTypeAndIndexes by
        /// its type string.
        /// </summary>
        private JobWrapper ConvertOutputMediumToJobWrapper(IOutputMedium outputMedia)
        {
            JobWrapper jobWrapper = new JobWrapper
            {
                Name = outputMedia.GetState_Name(),
                Type = outputMedia.GetState_TypeString()
            };
            jobWrapper.ImageSource = GetJobCategoryImageIndexByType(jobWrapper.Type);
            return jobWrapper;
        }

        /// <summary>
        /// An outputer becomes a child row. Its document path is shown as DataSource, and its
        /// document kind is the Type that selects its image.
        /// </summary>
        private JobWrapper ConvertOutputerToJobWrapper(IOutputer outputer)
        {
            JobWrapper jobWrapper = new JobWrapper
            {
                Name = outputer.DM_ViewName(),
                Description = outputer.DM_GetDescription(),
                DataSource = outputer.DM_GetDocumentPath(),
                Type = outputer.DM_GetDocumentKind()
            };
            jobWrapper.ImageSource = GetJobImageSourceByType(jobWrapper.Type);
            return jobWrapper;
        }

        private ImageSource GetJobImageSourceByType(string type)
        {
            // The "Project" kind uses the project image index. Every other kind is resolved as a
            // file type.
            if (type == "Project")
            {
                return GetImageSourceFromIndex(Images.Consts.cImageIndexProject);
            }

            return CommonImagesManager.GetImageSourceForFileType(type);
        }

        private ImageSource GetJobCategoryImageIndexByType(string type)
        {
            // A type missing from the map returns null, so the row has no image.
            if (!categoryImageTypeAndIndexes.TryGetValue(type, out var value))
            {
                return null;
            }

            return GetImageSourceFromIndex(value);
        }

        /// <summary>
        /// A DrawingGroup stored in the application resources under the index's key is used first.
        /// If there is none, the image path registered for the index is loaded as a bitmap, and the
        /// method returns null when that path is blank as well.
        /// </summary>
        private ImageSource GetImageSourceFromIndex(int index)
        {
            ComponentResourceKeyWithDxpIndex keyByDxpIndex = ResourceKeys.GetKeyByDxpIndex(index);
            if (System.Windows.Application.Current.Resources[keyByDxpIndex] is DrawingGroup drawing)
            {
                return new DrawingImage(drawing);
            }

            string imagePathByIndex = CommonImagesManager.Instance.GetImagePathByIndex(index);
            if (!string.IsNullOrWhiteSpace(imagePathByIndex))
            {
                return new System.Windows.Media.Imaging.BitmapImage(new Uri(imagePathByIndex, UriKind.RelativeOrAbsolute));
            }

            return null;
        }
    }
}
