/*
 * Shows a cached JPEG preview for a snippet revision inside a PreviewHost whose control is
 * MiniViewer. SetState runs under a lock, clears the preview and cancels any pending request. When
 * both vault and revision are set, it then asks the vault file cache for the revision's files. The
 * request carries the vault GUID, revision GUID and a document kind in its context. The callback
 * uses those values, not the current state, to find the cached preview file offline and show it or
 * a no-preview message.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DXP;
using EDP;
using Plugins.RevisionAspects.Previews.Wpf.Classes;
using VaultExplorer.Common.EventArguments;
using VaultExplorer.Common.Wpf.ViewModels;

namespace Plugins.RevisionAspects.Previews.Wpf.SnippetPreview
{
    public sealed class SnippetPreviewViewModel : RevisionAspectViewModelBase
    {
        /// <summary>
        /// Keys under which request data travels in the async context to the callback.
        /// </summary>
        private const string ParameterDocKind = "DocKind";
        private const string ParameterRevisionGuid = "RevisionGuid";
        private const string ParameterVaultGuid = "VaultGuid";
        private readonly object lockSetState = new object();
        private readonly PreviewHost preview = new PreviewHost(null);
        /// <summary>
        /// The pending cache request, kept so the next SetState can cancel its callback through
        /// Clear.
        /// </summary>
        private IEDM_AsyncFileResult asyncResult;

        public Control MiniViewer => preview.Content;

        public SnippetPreviewViewModel()
        {
            MiniViewer.Text = "Debug_Preview";
        }

        public override void SetState(IEDMS_Vault vault, IULB_Item item, IULB_ItemRevision revision)
        {
            lock (lockSetState)
            {
                base.SetState(vault, item, revision);
                // Clearing first cancels the callback of the previous request before a new one is
                // made.
                Clear();

                if (Revision != null && Vault != null)
                {
                    LoadPreview();
                }
            }
        }

        private void Clear()
        {
            preview.Manager.Reset(string.Empty);
            asyncResult?.CancelCallback();
            asyncResult = null;
        }

        private void LoadPreview()
        {
            // The downloading message stays until the callback resets or sets the preview.
            preview.Manager.Reset("Downloading preview...");
            var callbackContext = Vault.CreateAsyncContext();
            callbackContext.SetParameter(ParameterVaultGuid, Vault.GetVaultGUID());
            callbackContext.SetParameter(ParameterRevisionGuid, Revision.GetGUID());
            callbackContext.SetParameter(ParameterDocKind, GetDocumentKindByRevision());
            asyncResult = EDP.Utils.GetEDMS_VaultFileCache().GetCachedFilesForItemRevision(Vault,
                                                                                       Revision.GetGUID(),
                                                                                       new TEDMS_VaultFlagSet(),
                                                                                       CreateCallback(HandleOnRecieveCachedFilesForItemRevision),
                                                                                       callbackContext);
        }

        /// <summary>
        /// Results of other types and results without context are ignored; a failed download shows
        /// the no-preview message, and on success missing context values read as empty strings.
        /// </summary>
        private void HandleOnRecieveCachedFilesForItemRevision(object sender, AsyncCallbackEventArgs e)
        {
            if (e.Result is IEDM_AsyncFileResult result)
            {
                var callbackContext = result.GetContext();
                if (callbackContext == null)
                {
                    return;
                }
                if (!result.GetResult().GetSuccess())
                {
                    preview.Manager.Reset("No Preview Available");
                }
                else
                {
                    var vaultGUID = callbackContext.GetParameter(ParameterVaultGuid, string.Empty);
                    var revisionGUID = callbackContext.GetParameter(ParameterRevisionGuid, string.Empty);
                    var docKind = callbackContext.GetParameter(ParameterDocKind, string.Empty);
                    SetPreviewFile(vaultGUID, revisionGUID, docKind);
                }
            }
        }
            
        /// <summary>
        /// Looks up, offline, the first cached preview-type file with the jpg extension for the
        /// revision; only a successful lookup whose file exists is shown, with parameters derived
        /// from the document kind.
        /// </summary>
        private void SetPreviewFile(string vaultGuid, string revisionGuid, string docKind)
        {
            var result = EDP.Utils.GetEDMS_VaultFileCache().OfflineFindFirstFilePath(vaultGuid,
                                                                                 revisionGuid,
                                                                                 TULB_ReleasedFileType.ulb_rft_Preview,
                                                                                 "jpg");
            if (result != null && result.GetSuccess() && File.Exists(result.GetFilePath()))
            {
                var previewParameters = Classes.Utils.GetReuseModelPreviewParameters(docKind);
                preview.Manager.SetStatePreview(result.GetFilePath(), string.Empty, previewParameters);
            }
            else
            {
                preview.Manager.Reset("No Preview Available");
            }
        }

        /// <summary>
        /// Maps the revision's content type GUID, ignoring case, to "SCH" or "PCB"; any other
        /// content type gives an empty kind.
        /// </summary>
        private string GetDocumentKindByRevision()
        {
            var contentTypeGUID = Revision.GetContentTypeGUID();
            if (string.Equals(contentTypeGUID, "CC117CB3-AF0B-42E0-B518-02199C8E4578", StringComparison.OrdinalIgnoreCase))
            {
                return "SCH";
            }

            return string.Equals(contentTypeGUID, "4C32A6FB-76E4-4546-9F6E-F7C2A6A7B4A2", StringComparison.OrdinalIgnoreCase) ? "PCB" : string.Empty;
        }
    }
}
