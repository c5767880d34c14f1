using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Sch.Interfaces.Objects.Harness
{
    /// <summary>
    /// The schematic data model's HarnessWiringDiagram object (implemented by Melnotro.Sch.DataModel's SchDataHarnessWiringDiagram).
    /// </summary>
    public interface ISchDataHarnessWiringDiagram : ISchDataHarnessDocument
    {
    }
}
