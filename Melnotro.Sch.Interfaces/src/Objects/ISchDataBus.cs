using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's Bus object (implemented by Melnotro.Sch.DataModel's SchDataBus).
    /// </summary>
    public interface ISchDataBus : ISchDataWire
    {
    }
}
