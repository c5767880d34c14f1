/*
 * Extends WebClient to record the final URI of each response, after any redirects, in
 * LocalFilePath. Both the synchronous and the asynchronous response paths set it.
 */
using System;
using System.Net;
namespace Plugins.RevisionAspects.Datasheet.Wpf
{
    /// <summary>
    /// WebClient with response URL property
    /// </summary>
    internal class WebClientWithResponseURL : WebClient
    {
        /// <summary>
        /// Response URL
        /// </summary>
        public Uri LocalFilePath { get; private set; }
        /// <summary>
        /// GetWebResponse
        /// </summary>
        protected override WebResponse GetWebResponse(WebRequest? request)
        {
            WebResponse response = base.GetWebResponse(request);
            // Overwritten on every request, so it reflects only the latest response.
            LocalFilePath = response.ResponseUri;
            return response;
        }
        /// <summary>
        /// GetWebResponse
        /// </summary>
        protected override WebResponse GetWebResponse(System.Net.WebRequest request, System.IAsyncResult result)
        {
            WebResponse response = base.GetWebResponse(request, result);
            LocalFilePath = response.ResponseUri;
            return response;
        }
    }
}
