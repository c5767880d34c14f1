namespace TeldeZa.Serialization
{
    /// <summary>
    /// The logical changes of a project: the changes of each document and of each net.
    /// </summary>
    public class LogicalReport
    {
        public string BaseProject { get; set; }
        public string Project { get; set; }
        public DocumentChanges[] Documents { get; set; }
        public ChangedNet[] Nets { get; set; }
    }
}
