/*
 * Uploads a local file to a viewer service and returns a browser link for viewing it. Upload posts
 * the file as multipart form data and reads the returned design id. It then asks the API for a
 * token for that id and title, and puts the token into the viewer URL's query. Both URLs are read
 * lazily from the defaults provider, and one HttpClient carrying the portal session header serves
 * every request.
 */
using System.IO;
using System.Net.Http;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Threading.Tasks;

namespace Melnotro.ProjectDialogs.SYRINEX;

using System;
using Interfaces;

public class ViewerUploadService : IViewerUploadService
{
    private readonly Lazy<Uri> apiMelnotroViewer;
    private readonly Lazy<Uri> melnotroViewer;
    private readonly HttpClient httpClient;
    private readonly IDefaultsProvider defaultsProvider;

    public ViewerUploadService(IDefaultsProvider defaultsProvider)
    {
        // The X-AUTH header is read once here, so later changes to the portal session do not reach
        // this client.
        httpClient = CreateHttpClient();

        melnotroViewer = new(() => new Uri(defaultsProvider.GetMelnotroViewerUrl()));
        apiMelnotroViewer = new(() => new Uri(defaultsProvider.GetMelnotroViewerApiUrl()));
        this.defaultsProvider = defaultsProvider;
    }

    const string HTTPHeaderXAUTH = "X-AUTH";

    public async Task<string> Upload(string pathToFile, string title)
    {
        var uploadId = await UploadFile(pathToFile);
        // The upload id from the first call is the key for the token request, so these two steps
        // must run in this order.
        return await GetViewerLinkByUploadId(uploadId, title);
    }
    
    private HttpClient CreateHttpClient()
    {
        var client = new HttpClient();

        var auth = DXP.GlobalVars.Portal.SessionHandle();
        if (!string.IsNullOrEmpty(auth))
        {
            client.DefaultRequestHeaders.Add(HTTPHeaderXAUTH, auth);
        }

        return client;
    }

    private async Task<string> GetViewerLinkByUploadId(string uploadId, string title)
    {
        // Only the scheme, host and port of the API URL are kept; any path in it is replaced by
        // shell/get-token/ plus the upload id. A null title is sent as an empty fileName, and a
        // title such as My file is escaped to My%20file.
        var ub = new UriBuilder(apiMelnotroViewer.Value.Scheme, apiMelnotroViewer.Value.Host, apiMelnotroViewer.Value.Port, $"shell/get-token/{uploadId}")
        {
            Query = $"fileName={Uri.EscapeDataString(title ?? string.Empty)}"
        };

        using (var response = await httpClient.GetAsync( ub.ToString()))
        using (var stream = await response.Content.ReadAsStreamAsync())
        {
            var linkResult = (LinkResult)new DataContractJsonSerializer(typeof(LinkResult))
                .ReadObject(stream);

            // The viewer URL keeps its own path, and its query is replaced by the escaped token.
            var uriBuilder = new UriBuilder(melnotroViewer.Value)
            {
                Query = $"token={Uri.EscapeDataString(linkResult.Token)}"
            };

            // Includes the port component, so a non-default port on the viewer URL is kept in the
            // link.
            return uriBuilder.Uri.GetComponents(
                UriComponents.Scheme | UriComponents.UserInfo | UriComponents.Host | UriComponents.Port | UriComponents.Path | UriComponents.Query | UriComponents.Fragment, 
                UriFormat.UriEscaped);
        }
    }

    /// <summary>
    /// JSON body of the token request; only Token is read.
    /// </summary>
    [DataContract]
    private class LinkResult
    {
        [DataMember(Name = "token")]
        public string Token { get; set; }

        [DataMember(Name = "status")]
        public string Status { get; set; }

        [DataMember(Name = "message")]
        public string Message { get; set; }

        [DataMember(Name = "details")]
        public string Details { get; set; }
    }

    private async Task<string> UploadFile(string pathToFile)
    {
        var ub = new UriBuilder(apiMelnotroViewer.Value.Scheme, apiMelnotroViewer.Value.Host, apiMelnotroViewer.Value.Port, "api/widget/set");

        using (var content = new MultipartFormDataContent())
        {
            // The file is opened read-only but allows other readers and writers, so a file still
            // open elsewhere can be uploaded.
            content.Add(new StreamContent(File.Open(pathToFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)), "File", Path.GetFileName(pathToFile));
            content.Add(new StringContent("true"), "HideSrc");
            content.Add(new StringContent("none"), "Outputs");
            content.Add(new StringContent(defaultsProvider.GetProductName() + " " + defaultsProvider.CurrentProductFullBuild()), "Origin");

            using (var message = await httpClient.PostAsync(ub.ToString(), content))
            {
                // A non-success HTTP status throws here, before the body is parsed.
                message.EnsureSuccessStatusCode();

                using (var stream = await message.Content.ReadAsStreamAsync())
                {
                    var uploadResult = (UploadResult)new DataContractJsonSerializer(typeof(UploadResult))
                                                .ReadObject(stream);

                    // A success response whose JSON status is Error still fails, with the server
                    // message as the exception text.
                    if (!message.IsSuccessStatusCode || uploadResult.Status == "Error")
                        throw new Exception(uploadResult.Message);

                    return uploadResult.DesignId;
                }

            }
        }
    }

    /// <summary>
    /// JSON body of the upload response: designId holds the upload id, and a status of Error marks
    /// a failed upload described by message.
    /// </summary>
    [DataContract]
    private class UploadResult
    {
        [DataMember(Name = "designId")]
        public string DesignId { get; set; }

        [DataMember(Name = "status")]
        public string Status { get; set; }

        [DataMember(Name = "message")]
        public string Message { get; set; }

        [DataMember(Name = "details")]
        public string Details { get; set; }
    }
}
