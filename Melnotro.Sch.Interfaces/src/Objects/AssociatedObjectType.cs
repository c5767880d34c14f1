namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The kind of the parts associated with a harness object; the values are those of the host's
    /// Rt_Schematic.THarnessCavityPartType, which the data model casts it to and from.
    /// </summary>
    public enum AssociatedObjectType
    {
        hctCrimp = 0,
        hctSeal = 1,
        hctPlug = 2,
        hctOther = 3
    }
}
