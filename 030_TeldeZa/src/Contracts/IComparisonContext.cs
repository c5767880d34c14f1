namespace TeldeZa.Contracts
{
    /// <summary>
    /// The context a comparer visits a document in; each kind of document (PCB, PCB object model,
    /// schematic) brings its own, and the comparers and value converters are handed it.
    /// </summary>
    public interface IComparisonContext
    {
    }
}
