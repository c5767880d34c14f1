/*
 * Shows a reuse block revision as a list of its parameters, filled at once, and a preview image
 * fetched asynchronously from the vault's file cache. SetState clears the old parameters and
 * cancels any earlier request before reloading either. The request is tagged with the revision id,
 * and OnCachedFilesReceived ignores answers tagged for any revision other than the current one.
 */
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Forms;
using VaultExplorer.Common.EventArguments;
using VaultExplorer.Common.Utils;
using VaultExplorer.Common.Wpf.ViewModels;

namespace Plugins.RevisionAspects.Previews.Wpf.ReuseBlockPreview
{
    /// <summary>
    /// Previews a reuse block revision: its preview image (from the vault's file cache) and its
    /// parameters (a component link's description shows its address as the value).
    /// </summary>
    public sealed class ReuseBlockPreviewViewModel : RevisionAspectViewModelBase
    {
        private const string ParameterRevisionGuid = "RevisionGuid";
        private readonly PreviewHost preview = new PreviewHost(null);
        private IEDM_AsyncFileResult asyncResult;

        public Control MiniViewer => preview.Content;

        public ObservableCollection<ReuseBlockParamWrapper> Parameters { get; } = new ObservableCollection<ReuseBlockParamWrapper>();

        public override void SetState(IEDMS_Vault vault, IULB_Item item, IULB_ItemRevision revision)
        {
            base.SetState(vault, item, revision);
            asyncResult?.CancelCallback();
            asyncResult = null;
            // Cleared before the null check, so an empty selection leaves no stale rows.
            Parameters.Clear();
            if (Vault == null || Revision == null)
            {
                preview.Manager.Reset(string.Empty);
                return;
            }

            LoadParameters(Revision);
            preview.Manager.Reset("Downloading preview...");
            var context = Vault.CreateAsyncContext();
            context.SetParameter(ParameterRevisionGuid, RevisionID);
            asyncResult = EDP.Utils.GetEDMS_VaultFileCache().GetCachedFilesForItemRevision(Vault, RevisionID, new TEDMS_VaultFlagSet(),
                CreateCallback(OnCachedFilesReceived), context);
        }

        private void LoadParameters(IULB_ItemRevision revision)
        {
            for (int i = 0, count = revision.GetParameterCount(); i < count; i++)
            {
                var name = revision.GetParameterName(i);
                // Parameters with no name, and those ComponentLink.IsUrl accepts, get no row of
                // their own; a URL value is shown only through its description's row.
                if (string.IsNullOrEmpty(name) || ComponentLink.IsUrl(name))
                    continue;
                // For a description parameter the row swaps roles: its value becomes the row's
                // Name, and Value is read from the parameter whose name has "Description" replaced
                // by "URL", e.g. "Link1Description" reads "Link1URL".
                var isUrl = ComponentLink.IsDescription(name);
                Parameters.Add(new ReuseBlockParamWrapper
                {
                    Name = isUrl ? revision.GetParameterValue(i) : name,
                    Value = isUrl ? revision.GetParameterByName(name.Replace("Description", "URL")) : revision.GetParameterValue(i),
                    IsURL = isUrl,
                    ParentName = revision.GetHRID(),
                });
            }
        }

        private void OnCachedFilesReceived(object sender, AsyncCallbackEventArgs e)
        {
            if (!(e.Result is IEDM_AsyncFileResult result) || result.GetContext()?.GetParameter(ParameterRevisionGuid, string.Empty) != RevisionID)
                return;

            // Looks only for a cached preview file of the jpg kind; a failed download goes
            // straight to the fallback text.
            var file = result.GetResult().GetSuccess()
                ? EDP.Utils.GetEDMS_VaultFileCache().OfflineFindFirstFilePath(VaultID, RevisionID, TULB_ReleasedFileType.ulb_rft_Preview, "jpg")
                : null;
            if (file != null && file.GetSuccess() && File.Exists(file.GetFilePath()))
                preview.Manager.SetStatePreview(file.GetFilePath(), string.Empty, Classes.Utils.GetReuseModelPreviewParameters("SCH"));
            else
                preview.Manager.Reset("No Preview Available");
        }
    }
}
