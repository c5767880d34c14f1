namespace Melnotro.Sch.Interfaces.Design
{
    /// <summary>
    /// Identifies a subcircuit's content up to a depth: equal content gives an equal id.
    /// </summary>
    public interface ISubcircuitDescriptor
    {
        string SubcircuitId { get; }
    }
}
