using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's Probe object (implemented by Melnotro.Sch.DataModel's SchDataProbe).
    /// </summary>
    public interface ISchDataProbe : ISchDataParameterSet
    {
    }
}
