using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects;
using System.Collections.Generic;

namespace Melnotro.Sch.Interfaces.Objects.Harness
{
    /// <summary>
    /// The schematic data model's HarnessNoConnectData object (implemented by Melnotro.Sch.DataModel's SchDataHarnessNoConnectData).
    /// </summary>
    public interface ISchDataHarnessNoConnectData : ISchDataConnectivityStorage
    {
        string Designator { get; set; }
        IReadOnlyList<string> ConnectedWiresUniqueIds { get; set; }
        bool IsConnectedToAnyWire();
    }
}
