using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects;
using System.Collections.Generic;

namespace Melnotro.Sch.Interfaces.Objects.Harness
{
    /// <summary>
    /// The schematic data model's HarnessWire object (implemented by Melnotro.Sch.DataModel's SchDataHarnessWire).
    /// </summary>
    public interface ISchDataHarnessWire : ISchDataHarnessDesignatedCord
    {
        uint SecondaryColor { get; }
        uint TertiaryColor { get; }
        uint BorderColor { get; }
        bool ShouldSetNameFromLogicalSignal { get; }
        bool ShouldSetNameFromWireLabel { get; }
        string EndVertex1ConnectedObjectUniqueId { get; }
        string EndVertex2ConnectedObjectUniqueId { get; }
        IReadOnlyList<string> ConnectedInlineSplicesUniqueIds { get; }
        IReadOnlyList<string> ConnectedWireLabelsUniqueIds { get; }
        IReadOnlyList<string> ConnectedShieldsUniqueIds { get; }
        IReadOnlyList<string> ConnectedTwistsUniqueIds { get; }
        IReadOnlyList<string> ConnectedCablesUniqueIds { get; }
        bool IsCompoundWire { get; }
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
        IReadOnlyList<string> GetConnectedToPins();
        string GetParameterDisplayStringOverride(ISchDataParameter parameter);
    }
}
