using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects;
using RT_Workspace;
using System.Collections.Generic;

namespace Melnotro.Sch.Interfaces.Objects.Harness
{
    /// <summary>
    /// The schematic data model's HarnessCableData object (implemented by Melnotro.Sch.DataModel's SchDataHarnessCableData).
    /// </summary>
    public interface ISchDataHarnessCableData : ISchDataHarnessBundleSubLineData
    {
        string Designator { get; }
        string Comment { get; }
        string Description { get; }
        IReadOnlyList<string> ConnectedWiresUniqueIds { get; }
        bool IsConnectedToAnyWire();
        TComponentKind GetComponentKind();
        void SetComponentKind(TComponentKind value);
    }
}
