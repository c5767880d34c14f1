namespace TeldeZa.Serialization
{
    /// <summary>
    /// A changed property: its old and new values with their metadata, or the changes of the
    /// object it holds.
    /// </summary>
    public class ChangedProperty
    {
        public string PropertyName { get; set; }
        public string OldValue { get; set; }
        public string NewValue { get; set; }
        public string OldMetadata { get; set; }
        public string NewMetadata { get; set; }
        public ComparisonObject Changes { get; set; }

        /// <summary>
        /// Newtonsoft calls this by naming convention: a simple change writes no Changes at all,
        /// since the reader's object converter reads only objects there.
        /// </summary>
        public bool ShouldSerializeChanges()
        {
            return Changes != null;
        }
    }
}
