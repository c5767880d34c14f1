using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects;
using Rt_Schematic;
using System.Collections.Generic;

namespace Melnotro.Sch.Interfaces.Objects.Harness
{
    /// <summary>
    /// The schematic data model's HarnessPin object (implemented by Melnotro.Sch.DataModel's SchDataHarnessPin).
    /// </summary>
    public interface ISchDataHarnessPin : ISchDataPin
    {
        Dictionary<THarnessCavityPartType, List<ISchDataHarnessComponent>> Cavities { get; }
        IReadOnlyList<string> ConnectedWiresUniqueIds { get; set; }
        bool IsConnectedToAnyWire();
    }
}
