namespace Melnotro.Sdk.DxpAppServer.Contracts.InUseService
{
    /// <summary>
    /// A document (relative path) with the latest version the client knows.
    /// </summary>
    public class DocumentStateRequest
    {
        public string RelativePath { get; set; }
        public string LatestKnownVersion { get; set; }
    }
}
