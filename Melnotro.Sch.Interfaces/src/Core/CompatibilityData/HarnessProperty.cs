namespace Melnotro.Sch.Interfaces.Core.CompatibilityData
{
    /// <summary>
    /// The harness property a compatibility note concerns, if any.
    /// </summary>
    public enum HarnessProperty
    {
        None,
        CoveringLengthMetricDefinition
    }
}
