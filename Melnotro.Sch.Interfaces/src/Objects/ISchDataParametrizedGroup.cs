using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's ParametrizedGroup object (implemented by Melnotro.Sch.DataModel's SchDataParametrizedGroup).
    /// </summary>
    public interface ISchDataParametrizedGroup : ISchDataGraphicalObject
    {
    }
}
