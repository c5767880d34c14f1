using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's CrossSheetConnector object (implemented by Melnotro.Sch.DataModel's SchDataCrossSheetConnector).
    /// </summary>
    public interface ISchDataCrossSheetConnector : ISchDataPower
    {
    }
}
