namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// A file a service sends: its name and content.
    /// </summary>
    public class VirtualFile
    {
        public string FileName { get; set; }

        public byte[] Data { get; set; }
    }
}
