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
        string Designator { get; }
        string Comment { get; }
        string VaultGUID { get; }
        string ItemGUID { get; }
        string RevisionGUID { get; }
        string DesignItemId { get; }
        string SourceLibraryName { get; }
        THarnessShieldStyle Style { get; }
        IReadOnlyList<string> ConnectedWiresUniqueIds { get; }
        IReadOnlyList<string> ConnectedPinWiresUniqueIds { get; }
        bool IsConnectedToAnyWire();
        bool IsConnectedToAnyPinWire();
        TComponentKind GetComponentKind();
        void SetComponentKind(TComponentKind value);
    }
}
