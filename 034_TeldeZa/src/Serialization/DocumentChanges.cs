namespace TeldeZa.Serialization
{
    /// <summary>
    /// The changes of one document as written to the report; paths are relative to the output
    /// folder.
    /// </summary>
    public class DocumentChanges
    {
        public string BaseDocument { get; set; }
        public string Document { get; set; }
        public string Id { get; set; }
        public ChangedProperty[] ChangedProperties { get; set; }
        public string Metadata { get; set; }
        public ComparisonObject[] Items { get; set; }
        public OutputResult[] Outputs { get; set; }
    }
}
