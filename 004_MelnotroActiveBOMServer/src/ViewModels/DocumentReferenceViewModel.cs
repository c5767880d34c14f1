namespace Melnotro.ActiveBOM.Server.ViewModels
{
    /// <summary>
    /// A document a part extra parameter refers to (a datasheet ...): its kind, address, file
    /// type, and whether it is the primary one.
    /// </summary>
    public class DocumentReferenceViewModel
    {
        public DocumentReferenceViewModel(string type, string url, string fileType, bool primary)
        {
            Type = type;
            Url = url;
            FileType = fileType;
            Primary = primary;
        }

        public string Type { get; }
        public string Url { get; }
        public string FileType { get; }
        public bool Primary { get; }
    }
}
