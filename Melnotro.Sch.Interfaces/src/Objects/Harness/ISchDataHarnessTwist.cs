/*
 * Declares a harness twist, a library connectivity rectangle with an orientation, a designator and
 * a list of connected wire unique ids.
 */
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects;
using Rt_Schematic;
using System.Collections.Generic;

namespace Melnotro.Sch.Interfaces.Objects.Harness
{
    /// <summary>
    /// The schematic data model's HarnessTwist object (implemented by Melnotro.Sch.DataModel's SchDataHarnessTwist).
    /// </summary>
    public interface ISchDataHarnessTwist : ISchDataHarnessLibraryConnectivity
    {
        bool DesignatorLocked { get; set; }
        TRotationBy90 Orientation { get; set; }
        IReadOnlyList<string> ConnectedWiresUniqueIds { get; set; }
        bool IsConnectedToAnyWire();
        ISchDataDesignator GetDesignator();
        void SetDesignator(ISchDataDesignator value);
        /// <summary>
        /// Get-only enumerable, separate from the settable ConnectedWiresUniqueIds list.
        /// </summary>
        IEnumerable<string> ConnectedObjectsUniqueIds { get; }
    }
}
