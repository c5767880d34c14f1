/*
 * Declares a splice label that owns associated parts and has a style, name display flag, border
 * colour and designator; it records a list of connected wire unique ids and, separately, one
 * connected inline wire unique id.
 */
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects;
using Rt_Schematic;
using System.Collections.Generic;

namespace Melnotro.Sch.Interfaces.Objects.Harness
{
    /// <summary>
    /// The schematic data model's HarnessSplice object (implemented by Melnotro.Sch.DataModel's SchDataHarnessSplice).
    /// </summary>
    public interface ISchDataHarnessSplice : ISchDataHarnessAssociatedPartsOwner, ISchDataLabel
    {
        THarnessSpliceStyle Style { get; set; }
        bool ShowName { get; set; }
        uint BorderColor { get; set; }
        bool DesignatorLocked { get; set; }
        IReadOnlyList<string> ConnectedWiresUniqueIds { get; set; }
        /// <summary>
        /// A single string rather than a list, so it holds one inline wire id at a time.
        /// </summary>
        string ConnectedInlineWireUniqueId { get; set; }
        bool IsConnectedToAnyWire();
        bool IsConnectedToAnyInlineWire();
        ISchDataDesignator GetDesignator();
        void SetDesignator(ISchDataDesignator value);
    }
}
