namespace TeldeZa.Serialization
{
    /// <summary>
    /// A file written for a document's changes (an image, a graphite file ...) and its format.
    /// </summary>
    public class OutputResult
    {
        public string FilePath { get; set; }
        public string Format { get; set; }
    }
}
