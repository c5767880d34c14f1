/*
 * Downloads a file from a URL supplied by the browser and uploads it to the workflow server as an
 * attachment, then reports success or failure as JSON on the field's result element. Execute
 * validates the decoded URL and starts the async upload without waiting for it. Everything after
 * the first await runs later, and every path ends with exactly one result written back.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web;
using Workflow.Log;
using Workflow.Model;
using Workflow.Util;
using Workflow.Util.Params;
using Workflow.ViewModels;

namespace Workflow.Command;

public class UploadAttachmentCommand : AbstractPopupCommand {

    public UploadAttachmentCommand(BrowserPopupViewModel browserPopupViewModel, WorkflowServerLiaison workflowServer) : base(browserPopupViewModel, workflowServer) {
        EnableSSlTLsSecureChannel();
    }

    public override void Execute(IServerDocumentView argView, string argParameters) {
        var p = new ParametersHelper(argParameters);
        var fieldId = p.GetRequiredStringParameter("FieldId");
        var owner = p.GetRequiredStringParameter("Owner");
        var path = p.GetRequiredStringParameter("Path");
        var url = HttpUtility.UrlDecode(p.GetRequiredStringParameter("Url"));

        if (UriHelper.IsValidUrl(url)) {
            UploadAttachment(fieldId, owner, path, url);
        } else {
            var message = $"Invalid value '{url}' for '{"Url"}' parameter";
            Logger.Debug(message);
            ReturnResultToBrowser(fieldId, new ResultWithMessage(false, message));
        }
    }

    /// <summary>
    /// Adds TLS 1.2 to the process-wide protocol set while keeping the protocols already enabled.
    /// This affects every connection the process makes through ServicePointManager.
    /// </summary>
    private static void EnableSSlTLsSecureChannel() {
        ServicePointManager.Expect100Continue = true;
        ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
    }

    private async void UploadAttachment(string fieldId, string owner, string path, string url) {
        var orginalUrl = url;
        ResultWithMessage result;
        try {
            // Automatic redirects are turned off so the loop below can follow them itself and keep
            // the final address for naming the attachment.
            using (var handler = new HttpClientHandler{
                AutomaticDecompression = DecompressionMethods.GZip,
                AllowAutoRedirect = false,
            })
            using (HttpClient client = new HttpClient(handler){ Timeout = new TimeSpan(0, 1, 0) }) {
                client.DefaultRequestHeaders.UserAgent.TryParseAdd(".");
                client.DefaultRequestHeaders.AcceptEncoding.TryParseAdd("gzip");

                Logger.Debug("Downloading {0}", url);

                var response = await client.GetAsync(url);
                //max 5 redirects
                for (var redirectionsCounter = 0; response.Headers.TryGetValues("Location", out var locations) && redirectionsCounter < 5; redirectionsCounter++){
                    url = locations.FirstOrDefault();
                    response = await client.GetAsync(url);
                }
                if (!response.IsSuccessStatusCode) {
                    throw new WebException("Download failed, URL " + orginalUrl);
                }

                var stream = await response.Content.ReadAsStreamAsync();

                Logger.Debug("Uploading {0} using owner {1} and path {2}", url, owner, path);

                // The supplier comes from the original URL, while the name is built from the final
                // URL after redirects. An empty name is treated as a failed download.
                var supplierName = DatasheetUriHelper.GetSupplierSource(new Uri(orginalUrl));
                string nameForAttachment = UriHelper.CreateAttachmentName(url, supplierName);
                if(string.IsNullOrEmpty(nameForAttachment)) {
                    throw new WebException("Download failed, URL " + orginalUrl);
                }
                var resultMessage = await WorkflowServer.UploadAttachment(owner, path, nameForAttachment, stream);
                result = new ResultWithMessage(true, resultMessage);
            }
        } catch (Exception e) {
            Logger.Debug(e, $"Failed to download {orginalUrl}");
            result = new ResultWithMessage(false, e.Message);
        }

        ReturnResultToBrowser(fieldId, result);
    }

    private void ReturnResultToBrowser(string fieldId, ResultWithMessage result) {
        var id = fieldId + "-command-result";
        BrowserPopupViewModel.SetElementAttributeValue(id, "data-command-result", JavaJsonConvert.SerializeObject(result));
    }
}
