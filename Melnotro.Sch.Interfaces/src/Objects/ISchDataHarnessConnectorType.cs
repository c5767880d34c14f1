using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's HarnessConnectorType object (implemented by Melnotro.Sch.DataModel's SchDataHarnessConnectorType).
    /// </summary>
    public interface ISchDataHarnessConnectorType : ISchDataComplexText
    {
    }
}
