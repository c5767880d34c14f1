namespace TeldeZa.Serialization
{
    /// <summary>
    /// In the logical report, a changed part (component) of a document, with its designator.
    /// </summary>
    public class PartChangedObject : ChangedObject
    {
        public string Designator { get; set; }
    }
}
