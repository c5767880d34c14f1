namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// Client of the server's projects service, in the session set on it: a project by its GUID and
    /// the preview of a project's work in progress.
    /// </summary>
    public class ProjectsClient
    {
        private readonly string serviceUrl;

        public ProjectsClient(string serviceUrl)
        {
            this.serviceUrl = serviceUrl;
        }

        public string SessionID { get; set; }

        public ProjectInfo GetProjectByGuid(string projectGuid) =>
            SoapInvoker.Invoke<ProjectInfo>(serviceUrl, "GetProjectByGuid", ("sessionId", SessionID), ("projectGuid", projectGuid));

        /// <summary>The preview file of the project's work in progress (of its variant, when named).</summary>
        public VirtualFile GetWIPPreviewFile(string projectGuid, string variantName) =>
            SoapInvoker.Invoke<VirtualFile>(serviceUrl, "GetWIPPreviewFile", ("sessionId", SessionID), ("projectGuid", projectGuid), ("variantName", variantName));
    }
}
