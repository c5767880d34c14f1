using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects;
using System.Collections.Generic;

namespace Melnotro.Sch.Interfaces.Objects.Harness
{
    /// <summary>
    /// The schematic data model's HarnessTwistData object (implemented by Melnotro.Sch.DataModel's SchDataHarnessTwistData).
    /// </summary>
    public interface ISchDataHarnessTwistData : ISchDataConnectivityStorage
    {
        string Designator { get; set; }
        IReadOnlyList<string> ConnectedWiresUniqueIds { get; set; }
        bool IsConnectedToAnyWire();
    }
}
