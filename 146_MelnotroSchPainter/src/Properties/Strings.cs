namespace Melnotro.Sch.Painter.Properties
{
    /// <summary>
    /// The painter's texts: the sub-circuit hints drawn over groups and components. The tree holds
    /// no resource file for them; they are written from their names and format arguments.
    /// </summary>
    internal static class Strings
    {
        // {0}: the sub-circuit's number, {1}: how many there are, {2}: its name.
        internal const string SubcircuitInfoHintText = "Sub-circuit {0} of {1}: {2}";
        // {0}: how many sub-circuits were found.
        internal const string SubcircuitsFoundText = "{0} sub-circuits found";
        internal const string SubcircuitsFoundHintText = "{0} sub-circuits found (Tab to choose, Enter to place)";
    }
}
