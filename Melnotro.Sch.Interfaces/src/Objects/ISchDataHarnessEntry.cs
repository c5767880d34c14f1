using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's HarnessEntry object (implemented by Melnotro.Sch.DataModel's SchDataHarnessEntry).
    /// </summary>
    public interface ISchDataHarnessEntry : ISchDataBasicEntry
    {
    }
}
