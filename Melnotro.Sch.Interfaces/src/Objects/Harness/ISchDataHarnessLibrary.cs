using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Sch.Interfaces.Objects.Harness
{
    /// <summary>
    /// The schematic data model's HarnessLibrary object (implemented by Melnotro.Sch.DataModel's SchDataHarnessLibrary).
    /// </summary>
    public interface ISchDataHarnessLibrary : ISchDataLibrary
    {
    }
}
