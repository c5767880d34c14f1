using System;
using System.IO;
using System.Net.Http;
using System.ServiceModel;
using System.Threading.Tasks;
using Melnotro.Sdk.DxpAppServer.OutboundTrafficControl;
using Melnotro.Sdk.DxpAppServer.SharingServiceProxy;
using Newtonsoft.Json;

namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// Client of the global sharing service's REST API (api/v&lt;version&gt;/subjects): a subject
    /// made from an uploaded file and shared with users, its thumbnail, the subject read back.
    /// </summary>
    public class SharingServiceClientRest
    {
        private static readonly HttpClient Http = new HttpClient();
        private readonly string subjectsUrl;

        public SharingServiceClientRest(string serviceUrl, string apiVersion)
        {
            subjectsUrl = serviceUrl.TrimEnd('/') + "/api/v" + apiVersion + "/subjects";
        }

        /// <summary>Uploads the file as a new subject described by <paramref name="subject"/>; its id.</summary>
        public async Task<string> CreateSubjectFromData(LocalSessionId localSessionId, string globalSessionId, DTOCreateSubject subject, Stream data, string fileName)
        {
            using (var content = new MultipartFormDataContent())
            {
                content.Add(new StringContent(JsonConvert.SerializeObject(subject)), "subject");
                content.Add(new StreamContent(data), "file", fileName);
                return JsonConvert.DeserializeObject<string>(await SendAsync(HttpMethod.Post, subjectsUrl, localSessionId, globalSessionId, content).ConfigureAwait(false));
            }
        }

        public async Task PutSubjectThumbnail(string subjectId, LocalSessionId localSessionId, string globalSessionId, string fileName, byte[] data)
        {
            using (var content = new MultipartFormDataContent())
            {
                content.Add(new ByteArrayContent(data), "file", Path.GetFileName(fileName));
                await SendAsync(HttpMethod.Put, subjectsUrl + "/" + Uri.EscapeDataString(subjectId) + "/thumbnail", localSessionId, globalSessionId, content).ConfigureAwait(false);
            }
        }

        public async Task<DTOSubject> GetSubject(string globalSessionId, string subjectId, bool includeParameters = false) =>
            JsonConvert.DeserializeObject<DTOSubject>(await SendAsync(HttpMethod.Get,
                subjectsUrl + "/" + Uri.EscapeDataString(subjectId) + "?includeParameters=" + includeParameters.ToString().ToLowerInvariant(),
                LocalSessionId.None, globalSessionId, null).ConfigureAwait(false));

        /// <summary>Whom the subject is shared with.</summary>
        public async Task<DTOSubjectShare[]> GetSubjectShares(LocalSessionId localSessionId, string globalSessionId, string subjectId) =>
            JsonConvert.DeserializeObject<DTOSubjectShare[]>(await SendAsync(HttpMethod.Get,
                subjectsUrl + "/" + Uri.EscapeDataString(subjectId) + "/shares", localSessionId, globalSessionId, null).ConfigureAwait(false)) ?? new DTOSubjectShare[0];

        /// <summary>The subjects of that type shared with the user, a page of them (all when the count is 0), with the text when given.</summary>
        public async Task<DTOSubject[]> GetSharedWithMe(LocalSessionId localSessionId, string globalSessionId, string filter, int startIndex, int count, string type) =>
            JsonConvert.DeserializeObject<DTOSubject[]>(await SendAsync(HttpMethod.Get,
                subjectsUrl + "/sharedwithme?type=" + Uri.EscapeDataString(type ?? string.Empty) + "&filter=" + Uri.EscapeDataString(filter ?? string.Empty)
                + "&startIndex=" + startIndex + "&count=" + count, localSessionId, globalSessionId, null).ConfigureAwait(false)) ?? new DTOSubject[0];

        private static async Task<string> SendAsync(HttpMethod method, string url, LocalSessionId localSessionId, string globalSessionId, HttpContent content)
        {
            using (var message = new HttpRequestMessage(method, url) { Content = content })
            {
                message.Headers.TryAddWithoutValidation("Authorization", "AFSSessionID " + globalSessionId);
                if (!string.IsNullOrEmpty(localSessionId?.Value))
                    message.Headers.TryAddWithoutValidation("X-Local-Session-Id", localSessionId.Value);
                using (var response = await Http.SendAsync(message).ConfigureAwait(false))
                {
                    var text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    if (!response.IsSuccessStatusCode)
                        throw new FaultException(string.IsNullOrEmpty(text) ? $"{response.ReasonPhrase} ({(int)response.StatusCode})" : text);
                    return text;
                }
            }
        }
    }
}
