namespace TeldeZa.Serialization
{
    /// <summary>
    /// A modified object: its changed properties, and in the logical report the groups its changes
    /// fall in.
    /// </summary>
    public class ChangedObject : ComparisonObject
    {
        public ChangedProperty[] ChangedProperties { get; set; }
        public string[] ChangesGroups { get; set; }
    }
}
