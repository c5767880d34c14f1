using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's NetLabel object (implemented by Melnotro.Sch.DataModel's SchDataNetLabel).
    /// </summary>
    public interface ISchDataNetLabel : ISchDataLabel
    {
    }
}
