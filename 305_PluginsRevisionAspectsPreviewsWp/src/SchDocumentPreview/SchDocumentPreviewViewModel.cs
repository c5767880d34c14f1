/*
 * Shows a schematic-style preview and a child-item summary for one item revision. SetState runs
 * under a lock, passes the revision to the embedded ChildrenViewModel and asks the vault
 * asynchronously for the revision's original native data files. The callback fills lastResults
 * under a second lock and calls LoadPreview. LoadPreview picks the first file of a handled
 * document kind, hands it to the PreviewManager whose control is exposed as MiniViewer, and then
 * refreshes the summary frame. Separately, changes to the children's AnyNodes property rebuild
 * MessageHeader from the child nodes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DXP;
using Plugins.RevisionAspects.BaseDetails.Wpf.Children;
using Plugins.RevisionAspects.Previews.Wpf.Properties;
using VaultExplorer.Common.Classes;
using VaultExplorer.Common.EventArguments;
using VaultExplorer.Common.Interfaces.Services;
using VaultExplorer.Common.Managers;
using VaultExplorer.Common.RevisionAspects.Classes.BasicPreviews;
using VaultExplorer.Common.Utils;
using VaultExplorer.Common.Wpf.ViewModels;

namespace Plugins.RevisionAspects.Previews.Wpf.SchDocumentPreview
{
    public class SchDocumentPreviewViewModel : RevisionAspectViewModelBase
    {
        /// <summary>
        /// Document kinds the preview manager is given; matching ignores case, so "sch" and "SCH"
        /// both select a file.
        /// </summary>
        private static readonly HashSet<string> HandledDocKinds = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "SCH", "HarnessWiringDiagram", "HarnessLayoutDrawing"
        };

        /// <summary>
        /// Serializes SetState, so the base state and the children view model are updated as one
        /// step per call.
        /// </summary>
        private readonly object lockSetState = new object();
        /// <summary>
        /// Filled by the data-files callback and read when choosing the preview file;
        /// lockLastResults guards the fill and the pick together.
        /// </summary>
        private readonly IList<EdmRecordWrapper> lastResults = new List<EdmRecordWrapper>();
        private readonly object lockLastResults = new object();
        private readonly PreviewManager previewManager;
        private ChildrenViewModel childrenViewModel = new ChildrenViewModel();
        private EdmRecordWrapper selectedPreviewFile;
        private string messageHeader;
        private bool showPreviewBorder;

        public string MessageHeader
        {
            get { return messageHeader; }
            set { Set(ref messageHeader, value); }
        }

        public ChildrenViewModel ChildrenViewModel
        {
            get { return childrenViewModel; }
            set { Set(ref childrenViewModel, value); }
        }

        public bool ShowPreviewBorder
        {
            get { return showPreviewBorder; }
            set { Set(ref showPreviewBorder, value); }
        }

        public Control MiniViewer { get; set; }

        /// <summary>
        /// Imports into ChildrenViewModel are satisfied before it receives the broadcaster and the
        /// change subscription that drives UpdateCaptions. The Sch server is started here when
        /// SCH.GlobalVars.SchServer is still null, before any preview is loaded.
        /// </summary>
        public SchDocumentPreviewViewModel()
        {
            MessageHeader = string.Empty;
            ComponentCompositionService.Instance.SatisfyImportsOnce(ChildrenViewModel);
            ChildrenViewModel.Broadcaster = Broadcaster;
            ChildrenViewModel.PropertyChanged += ChildrenViewModel_PropertyChanged;

            previewManager = new PreviewManager();
            MiniViewer = previewManager.GetControl();

            if (SCH.GlobalVars.SchServer == null)
            {
                GlobalVars.Client.StartServer("Sch");
            }
        }

        /// <summary>
        /// Only a non-null revision triggers a request. The summary frame is first switched to its
        /// retrieving text, and the result, restricted to original native files, arrives later in
        /// CallbackGetDataFilesOnReceiveResult.
        /// </summary>
        public override void SetState(IEDMS_Vault vault, IULB_Item item, IULB_ItemRevision revision)
        {
            lock (lockSetState)
            {
                base.SetState(vault, item, revision);
                childrenViewModel.SetState(vault, item, revision);

                if (revision != null)
                {
                    RevisionDetailsFrame?.SetOnSummaryFrame_RetrievingAspectSummary(AspectName);
                    vault.GetDataFilesForItemRevision(revision.GetGUID(),
                                                      new TULB_ReleasedFileTypeSet(
                                                          TULB_ReleasedFileType.ulb_rft_OriginalNative),
                                                      new TEDMS_VaultFlagSet(),
                                                      CreateCallback(CallbackGetDataFilesOnReceiveResult), null);
                }
            }
        }

        /// <summary>
        /// Gives the preview text with the revision comment once at least one data file has arrived
        /// and a revision is set; otherwise, for example before the callback or with no files, it
        /// gives the no-documents text.
        /// </summary>
        public override string GetSummaryString()
        {
            return lastResults.Any() && Revision != null
                       ? string.Format(Resources.Text_Preview, Revision.GetComment())
                       : Resources.Text_NoDocumentsToPreview;
        }

        public override string GetRetrievingSummaryString()
        {
            return Resources.Text_RetrievingSchematicInformation;
        }

        public override string GetNoSummaryString()
        {
            return Resources.Text_SchematicInformationNotAvailable;
        }

        /// <summary>
        /// e.Result is cast with as, so a result of another type is passed on as null; LoadPreview
        /// runs while the lock is still held, so the list cannot change between loading and
        /// picking.
        /// </summary>
        private void CallbackGetDataFilesOnReceiveResult(object sender, AsyncCallbackEventArgs e)
        {
            lock (lockLastResults)
            {
                var folderResult = e.Result as IULB_DataFoldersResult;
                lastResults.LoadFromFolderResult(folderResult, TULB_ReleasedFileType.ulb_rft_OriginalNative);

                LoadPreview();
            }
        }
       
        /// <summary>
        /// Picks the first data file whose DocKind is handled and shows it, or resets the preview
        /// to an empty message.
        /// </summary>
        private void LoadPreview()
        {
            try
            {
                selectedPreviewFile = lastResults.FirstOrDefault(dataFile => HandledDocKinds.Contains(dataFile.DocKind));
                if (selectedPreviewFile != null)
                {
                    var hrid = selectedPreviewFile.HRID;
                    previewManager.SetState(Vault, hrid, Revision.GetGUID(), TULB_ReleasedFileType.ulb_rft_OriginalNative);
                }
                else
                {
                    previewManager.Reset(string.Empty);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the selection or the preview manager are only logged at debug
                // level, so the callback does not fail.
                Logger.Debug(ex);
            }
            finally
            {
                // Runs in every case so the summary frame leaves its retrieving state; the border
                // is shown exactly when no file was selected.
                ShowPreviewBorder = selectedPreviewFile == null;
                RevisionDetailsFrame?.SetOnSummaryFrame_UpdateAspectSummary(AspectName);
            }
        }
        
        /// <summary>
        /// Passes a new ParentWindow on to the children view model so both use the same owner
        /// window.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == "ParentWindow")
            {
                ChildrenViewModel.ParentWindow = ParentWindow;
            }
        }

        private void ChildrenViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the AnyNodes notification rebuilds the captions; other child property changes
            // are ignored.
            if (e.PropertyName == "AnyNodes")
            {
                UpdateCaptions();
            }
        }

        private void UpdateCaptions()
        {
            if (ChildrenViewModel.Nodes.Any())
            {
                // The first argument sums RevisionLinkCount over all nodes and the second counts
                // the nodes: nodes with counts 3 and 4 give 7 and 2.
                MessageHeader = string.Format(Resources.Text_ChildItemsDifferentTypes, childrenViewModel.Nodes.Select(x => x.RevisionLinkCount).Sum(), ChildrenViewModel.Nodes.Count);
            }
            else
            {
                MessageHeader = Resources.Text_ChildItemsNotFound;
            }
        }
    }
}
