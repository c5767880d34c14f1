using SCHInterfaces;

namespace Melnotro.Sch.Interfaces.Compilation
{
    /// <summary>
    /// What the compiled harness project tells the schematic objects beyond their own data: the
    /// content of a bundle, and the compound wire that a wire break belongs to.
    /// </summary>
    public interface IHarnessExtendedDataProvider
    {
        IHarnessBundleContent GetBundleContent(ISchHarnessBundle bundle);

        IHarnessCompoundWire GetCompoundWireFromWireBreak(ISchHarnessWireBreak wireBreak);
    }
}
