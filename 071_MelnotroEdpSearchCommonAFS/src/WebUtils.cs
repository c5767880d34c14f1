/*
 * Downloads a URL by HTTP GET directly into a file, with the proxy taken from ClientUtils and
 * server certificates checked through CertificateCheck.Callback. When a TaskScheduler is given,
 * each await resumes on it through ConfigureScheduler; otherwise awaits use ConfigureAwait(false).
 */
using System;
using System.IO;
using Melnotro.Dxp.Classes.Utils;
using System.Net.Http;
using System.Threading.Tasks;
using Melnotro.Edp.Search.Common.Interfaces.Tasks;
using Melnotro.Sdk.DxpAppServer;

namespace Melnotro.Edp.Search.Common.AFS
{
    internal static class WebUtils
    {
        private const int DefaultBufferSize = 4096;

        public static Task DownloadAsync(string requestUri, string filename, TaskScheduler scheduler)
        {
            if (requestUri == null)
            {
                // Checked before the Uri constructor runs; a malformed string still throws
                // UriFormatException from that constructor.
                throw new ArgumentNullException("requestUri");
            }

            return DownloadAsync(new Uri(requestUri), filename, scheduler);
        }

        public static async Task DownloadAsync(Uri requestUri, string filename, TaskScheduler scheduler)
        {
            if (filename == null)
            {
                throw new ArgumentNullException("filename");
            }

            // A new handler and HttpClient are built for each call and disposed when the using
            // block ends.
            HttpClientHandler httpClientHandler = new HttpClientHandler
            {
                Proxy = ClientUtils.GetClientWebProxy(requestUri, null),
                ServerCertificateCustomValidationCallback = CertificateCheck.Callback
            };

            using (HttpClient client = new HttpClient(httpClientHandler))
            {
                using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, requestUri))
                {
                    var sendRequestTask = client.SendAsync(request);
                    // SendAsync without a completion option buffers the whole response body before
                    // returning, so a large file is held in memory before it is copied to disk.
                    var response = scheduler != null ? await sendRequestTask.ConfigureScheduler(scheduler) : await sendRequestTask.ConfigureAwait(false);
                    // An error status throws here, so no error body is written to the file.
                    response.EnsureSuccessStatusCode();
                    var readContentTask = response.Content.ReadAsStreamAsync();
                    var contentStream = scheduler != null ? await readContentTask.ConfigureScheduler(scheduler) : await readContentTask.ConfigureAwait(false);

                    using (contentStream)
                    {
                        // FileMode.Create overwrites any existing file, and FileShare.None blocks
                        // other access while writing. Asynchronous I/O is enabled with a 4096-byte
                        // buffer.
                        using (var stream = new FileStream(filename, FileMode.Create, FileAccess.Write, FileShare.None, DefaultBufferSize, true))
                        {
                            if (scheduler != null)
                            {
                                await contentStream.CopyToAsync(stream).ConfigureScheduler(scheduler);
                            }
                            else
                            {
                                await contentStream.CopyToAsync(stream).ConfigureAwait(false);
                            }
                        }
                    }
                }
            }
        }
    }
}
