using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects;
using Rt_Schematic;

namespace Melnotro.Sch.Interfaces.Objects.Harness
{
    /// <summary>
    /// The schematic data model's HarnessDocument object (implemented by Melnotro.Sch.DataModel's SchDataHarnessDocument).
    /// </summary>
    public interface ISchDataHarnessDocument : ISchDataDocument
    {
        THarnessLengthUnit LengthUnit { get; set; }
    }
}
