/*
 * Declares a harness cable: a rectangle-based library connectivity object with an orientation, a
 * designator, comment and description parameters and the unique ids of the wires joined to it.
 * Parameter objects are reached through Get and Set method pairs rather than properties.
 */
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects;
using RT_Workspace;
using Rt_Schematic;
using System.Collections.Generic;

namespace Melnotro.Sch.Interfaces.Objects.Harness
{
    /// <summary>
    /// The schematic data model's HarnessCable object (implemented by Melnotro.Sch.DataModel's SchDataHarnessCable).
    /// </summary>
    public interface ISchDataHarnessCable : ISchDataHarnessLibraryConnectivity
    {
        TRotationBy90 Orientation { get; set; }
        bool DesignatorLocked { get; set; }
        /// <summary>
        /// The setter takes a whole IReadOnlyList, so through this interface membership changes
        /// only by assigning a new list.
        /// </summary>
        IReadOnlyList<string> ConnectedWiresUniqueIds { get; set; }
        bool IsConnectedToAnyWire();
        ISchDataDesignator GetDesignator();
        void SetDesignator(ISchDataDesignator value);
        ISchDataParameter GetComment();
        void SetComment(ISchDataParameter value);
        ISchDataParameter GetDescription();
        void SetDescription(ISchDataParameter value);
        TComponentKind GetComponentKind();
        void SetComponentKind(TComponentKind value);
        /// <summary>
        /// Get-only enumerable, separate from the settable ConnectedWiresUniqueIds list.
        /// </summary>
        IEnumerable<string> ConnectedObjectsUniqueIds { get; }
    }
}
