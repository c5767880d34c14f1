/*
 * Fetches a document revision's cached files and hands its main data file to the preview host.
 * SetState cancels any earlier request, shows a waiting text and starts an asynchronous cache
 * request tagged with the revision id. OnCachedFilesReceived checks that tag against the current
 * revision, so an answer that arrives after the user moved on is ignored.
 */
using System.Windows.Forms;
using VaultExplorer.Common.EventArguments;
using VaultExplorer.Common.Wpf.ViewModels;

namespace Plugins.RevisionAspects.Previews.Wpf.DocumentPreview
{
    /// <summary>
    /// Previews a document revision (a schematic, PCB, draftsman document ...): its main data file is
    /// brought into the vault's file cache and shown by the preview host; an answer for another revision
    /// than the one shown is dropped.
    /// </summary>
    public sealed class DocumentPreviewViewModel : RevisionAspectViewModelBase
    {
        private const string ParameterRevisionGuid = "RevisionGuid";
        private readonly PreviewHost preview = new PreviewHost(null);
        /// <summary>
        /// The request in flight, kept so the next SetState can cancel its callback.
        /// </summary>
        private IEDM_AsyncFileResult asyncResult;

        public Control MiniViewer => preview.Content;

        public override void SetState(IEDMS_Vault vault, IULB_Item item, IULB_ItemRevision revision)
        {
            base.SetState(vault, item, revision);
            asyncResult?.CancelCallback();
            asyncResult = null;
            if (Vault == null || Revision == null)
            {
                preview.Manager.Reset(string.Empty);
                return;
            }

            preview.Manager.Reset("Downloading preview...");
            var context = Vault.CreateAsyncContext();
            // The revision id travels in the context so the callback can tell which revision an
            // answer belongs to.
            context.SetParameter(ParameterRevisionGuid, RevisionID);
            asyncResult = EDP.Utils.GetEDMS_VaultFileCache().GetCachedFilesForItemRevision(Vault, RevisionID, new TEDMS_VaultFlagSet(),
                CreateCallback(OnCachedFilesReceived), context);
        }

        private void OnCachedFilesReceived(object sender, AsyncCallbackEventArgs e)
        {
            // Drops results that are not file results, or whose tagged id differs from the
            // revision shown now, e.g. an answer for revision A arriving after SetState switched
            // to B.
            if (!(e.Result is IEDM_AsyncFileResult result) || result.GetContext()?.GetParameter(ParameterRevisionGuid, string.Empty) != RevisionID)
                return;

            var file = result.GetResult().GetSuccess()
                ? EDP.Utils.GetEDMS_VaultFileCache().OfflineFindFirstFilePath(VaultID, RevisionID, TULB_ReleasedFileType.ulb_rft_MainData, string.Empty)
                : null;
            // Falls back to the no-preview text when the download failed, no main data file is
            // cached, or the path no longer exists on disk.
            if (file != null && file.GetSuccess() && System.IO.File.Exists(file.GetFilePath()))
                preview.Manager.SetState(Vault, file.GetFilePath(), RevisionID, TULB_ReleasedFileType.ulb_rft_MainData);
            else
                preview.Manager.Reset("No Preview Available");
        }
    }
}
