/*
 * Declares a harness shield, a library connectivity rectangle with a style, orientation,
 * designator and comment, that keeps two separate lists of wire unique ids, one for wires and one
 * for pin wires, each with its own IsConnectedToAny check. GetShieldPinLocation returns a position
 * as a TLocation.
 */
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects;
using RT_Workspace;
using Rt_Schematic;
using System.Collections.Generic;
using rt_basic;

namespace Melnotro.Sch.Interfaces.Objects.Harness
{
    /// <summary>
    /// The schematic data model's HarnessShield object (implemented by Melnotro.Sch.DataModel's SchDataHarnessShield).
    /// </summary>
    public interface ISchDataHarnessShield : ISchDataHarnessLibraryConnectivity
    {
        bool DesignatorLocked { get; set; }
        THarnessShieldStyle Style { get; set; }
        TRotationBy90 Orientation { get; set; }
        IReadOnlyList<string> ConnectedWiresUniqueIds { get; set; }
        IReadOnlyList<string> ConnectedPinWiresUniqueIds { get; set; }
        /// <summary>
        /// Comment is offered both as a string property and as a parameter object through
        /// GetComment and SetComment.
        /// </summary>
        string Comment { get; set; }
        TLocation GetShieldPinLocation();
        bool IsConnectedToAnyWire();
        bool IsConnectedToAnyPinWire();
        ISchDataDesignator GetDesignator();
        void SetDesignator(ISchDataDesignator value);
        /// <summary>
        /// Get-only enumerable, separate from the two settable wire lists.
        /// </summary>
        IEnumerable<string> ConnectedObjectsUniqueIds { get; }
        ISchDataParameter GetComment();
        void SetComment(ISchDataParameter value);
        TComponentKind GetComponentKind();
        void SetComponentKind(TComponentKind value);
    }
}
