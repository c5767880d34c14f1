using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Sch.Interfaces.Objects.Harness
{
    /// <summary>
    /// The schematic data model's HarnessAssociatedParts object (implemented by Melnotro.Sch.DataModel's SchDataHarnessAssociatedParts).
    /// </summary>
    public interface ISchDataHarnessAssociatedParts : ISchDataContainer
    {
    }
}
