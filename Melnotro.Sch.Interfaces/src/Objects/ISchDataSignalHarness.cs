using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's SignalHarness object (implemented by Melnotro.Sch.DataModel's SchDataSignalHarness).
    /// </summary>
    public interface ISchDataSignalHarness : ISchDataBus
    {
    }
}
