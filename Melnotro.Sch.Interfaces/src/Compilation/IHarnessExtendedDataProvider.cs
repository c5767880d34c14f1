using Melnotro.Sch.Interfaces.Objects.Harness;
using SCHInterfaces;

namespace Melnotro.Sch.Interfaces.Compilation
{
    /// <summary>
    /// What the compiled harness project tells the schematic objects beyond their own data: the
    /// content of a bundle, the compound wire that a wire break belongs to, and a document's wire
    /// break by name.
    /// </summary>
    public interface IHarnessExtendedDataProvider
    {
        IHarnessBundleContent GetBundleContent(ISchHarnessBundle bundle);

        IHarnessCompoundWire GetCompoundWireFromWireBreak(ISchHarnessWireBreak wireBreak);

        IHarnessCompoundWire GetCompoundWireFromPartialWire(ISchHarnessWire wire);

        ISchDataHarnessWireBreak GetWireBreakByName(string name, string documentFilePath);

        /// <summary>
        /// The bundles a wire's data runs through on a layout drawing.
        /// </summary>
        IHarnessBundleSubLineContent GetBundleSubLineContent(ISchHarnessWireData schWireData);
    }
}
