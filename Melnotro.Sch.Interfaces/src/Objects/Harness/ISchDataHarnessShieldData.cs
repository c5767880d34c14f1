/*
 * Holds shield data as plain strings and lists in a connectivity storage record: designator,
 * comment, library identity, style and the two lists of wire and pin wire unique ids, each with
 * its own connected check.
 */
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects;
using RT_Workspace;
using Rt_Schematic;
using System.Collections.Generic;

namespace Melnotro.Sch.Interfaces.Objects.Harness
{
    /// <summary>
    /// The schematic data model's HarnessShieldData object (implemented by Melnotro.Sch.DataModel's SchDataHarnessShieldData).
    /// </summary>
    public interface ISchDataHarnessShieldData : ISchDataConnectivityStorage
    {
        string Designator { get; set; }
        string Comment { get; set; }
        string VaultGUID { get; set; }
        string ItemGUID { get; set; }
        string RevisionGUID { get; set; }
        string DesignItemId { get; set; }
        string SourceLibraryName { get; set; }
        THarnessShieldStyle Style { get; set; }
        /// <summary>
        /// Both lists have setters taking a whole IReadOnlyList, so through this interface a list
        /// changes only by assigning a new one.
        /// </summary>
        IReadOnlyList<string> ConnectedWiresUniqueIds { get; set; }
        IReadOnlyList<string> ConnectedPinWiresUniqueIds { get; set; }
        bool IsConnectedToAnyWire();
        bool IsConnectedToAnyPinWire();
        TComponentKind GetComponentKind();
        void SetComponentKind(TComponentKind value);
    }
}
