namespace Melnotro.Sch.Interfaces.Core.CompatibilityData
{
    /// <summary>
    /// A compatibility note of the harness documents, tied to one harness property.
    /// </summary>
    public interface IHarnessCompatibilityData : ICompatibilityData
    {
        HarnessProperty HarnessProperty { get; }
    }
}
