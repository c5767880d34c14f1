/*
 * Holds splice data in a connectivity storage record: a designator string, style, connected wire
 * ids, one inline wire id and a list of associated harness components.
 */
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects;
using Rt_Schematic;
using System.Collections.Generic;

namespace Melnotro.Sch.Interfaces.Objects.Harness
{
    /// <summary>
    /// The schematic data model's HarnessSpliceData object (implemented by Melnotro.Sch.DataModel's SchDataHarnessSpliceData).
    /// </summary>
    public interface ISchDataHarnessSpliceData : ISchDataConnectivityStorage
    {
        string Designator { get; set; }
        THarnessSpliceStyle Style { get; set; }
        IReadOnlyList<string> ConnectedWiresUniqueIds { get; set; }
        string ConnectedInlineWireUniqueId { get; set; }
        /// <summary>
        /// Typed as a mutable List with no setter, so callers change its contents, not the list
        /// reference.
        /// </summary>
        List<ISchDataHarnessComponent> AssociatedParts { get; }
        bool IsConnectedToAnyWire();
        bool IsConnectedToAnyInlineWire();
    }
}
