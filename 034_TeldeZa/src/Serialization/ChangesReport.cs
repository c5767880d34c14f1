namespace TeldeZa.Serialization
{
    /// <summary>
    /// The comparison result written to ComparisonResult.json: the logical and the physical
    /// changes, either left out when that comparison did not run.
    /// </summary>
    public class ChangesReport
    {
        public LogicalReport LogicalChanges { get; set; }
        public PhysicalChangesReport PhysicalChanges { get; set; }
    }
}
