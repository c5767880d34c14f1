namespace TeldeZa.Serialization
{
    /// <summary>
    /// The physical changes of a project: the two project paths relative to the output folder and
    /// the changes of each compared document.
    /// </summary>
    public class PhysicalChangesReport
    {
        public string BaseProject { get; set; }
        public string Project { get; set; }
        public DocumentChanges[] Documents { get; set; }
    }
}
