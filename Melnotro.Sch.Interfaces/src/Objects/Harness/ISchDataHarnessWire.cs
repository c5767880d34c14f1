/*
 * Declares a harness wire: a designated cord that is also a library component, with secondary,
 * tertiary and border colours, flags for taking its name from a logical signal or a wire label,
 * the unique id of the object at each end, and lists of ids for connected inline splices, wire
 * labels, shields, twists and cables. Each list has a matching IsConnectedToAny check, and library
 * identity is read and written through Get and Set pairs.
 */
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects;
using System.Collections.Generic;

namespace Melnotro.Sch.Interfaces.Objects.Harness
{
    /// <summary>
    /// The schematic data model's HarnessWire object (implemented by Melnotro.Sch.DataModel's SchDataHarnessWire).
    /// </summary>
    public interface ISchDataHarnessWire : ISchDataHarnessDesignatedCord, ISchDataLibraryComponent
    {
        uint SecondaryColor { get; set; }
        uint TertiaryColor { get; set; }
        uint BorderColor { get; set; }
        bool ShouldSetNameFromLogicalSignal { get; set; }
        bool ShouldSetNameFromWireLabel { get; set; }
        string EndVertex1ConnectedObjectUniqueId { get; set; }
        string EndVertex2ConnectedObjectUniqueId { get; set; }
        /// <summary>
        /// All five lists take a whole IReadOnlyList on set, so through this interface membership
        /// changes only by assigning a new list.
        /// </summary>
        IReadOnlyList<string> ConnectedInlineSplicesUniqueIds { get; set; }
        IReadOnlyList<string> ConnectedWireLabelsUniqueIds { get; set; }
        IReadOnlyList<string> ConnectedShieldsUniqueIds { get; set; }
        IReadOnlyList<string> ConnectedTwistsUniqueIds { get; set; }
        IReadOnlyList<string> ConnectedCablesUniqueIds { get; set; }
        bool IsCompoundWire { get; set; }
        void SetNetName(ISchDataParameter value);
        ISchDataParameter GetNetName();
        bool IsEndVertex1ConnectedToAnyObject();
        bool IsEndVertex2ConnectedToAnyObject();
        bool IsConnectedToAnyInlineSplice();
        bool IsConnectedToAnyWireLabel();
        bool IsConnectedToAnyShield();
        bool IsConnectedToAnyTwist();
        bool IsConnectedToAnyCable();
        string GetVaultGUID();
        void SetVaultGUID(string value);
        string GetItemGUID();
        void SetItemGUID(string value);
        string GetRevisionGUID();
        void SetRevisionGUID(string value);
        string GetDesignItemId();
        void SetDesignItemId(string value);
        string GetSourceLibraryName();
        void SetSourceLibraryName(string value);
        string GetLibraryPath();
        void SetLibraryPath(string value);
        string GetLibReference();
        void SetLibReference(string value);
        bool GetUseLibraryName();
        void SetUseLibraryName(bool value);
        string GetDatabaseTableName();
        void SetDatabaseTableName(string value);
        /// <summary>
        /// Returns a read-only list; no matching setter is declared here.
        /// </summary>
        IReadOnlyList<string> GetConnectedToPins();
        /// <summary>
        /// Takes a parameter and returns a string for displaying it; ISchDataHarnessWireData
        /// declares the same method.
        /// </summary>
        string GetParameterDisplayStringOverride(ISchDataParameter parameter);
        /// <summary>
        /// Fully qualified as RT_Workspace.TComponentKind because this file does not import that
        /// namespace.
        /// </summary>
        RT_Workspace.TComponentKind GetComponentKind();
        void SetComponentKind(RT_Workspace.TComponentKind value);
    }
}
