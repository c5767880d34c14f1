using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's BusEntry object (implemented by Melnotro.Sch.DataModel's SchDataBusEntry).
    /// </summary>
    public interface ISchDataBusEntry : ISchDataLine
    {
    }
}
