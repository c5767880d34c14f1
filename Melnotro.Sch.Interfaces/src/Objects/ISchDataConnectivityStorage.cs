using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's ConnectivityStorage object (implemented by Melnotro.Sch.DataModel's SchDataConnectivityStorage).
    /// </summary>
    public interface ISchDataConnectivityStorage : ISchDataContainer
    {
    }
}
