using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's ParameterList object (implemented by Melnotro.Sch.DataModel's SchDataParameterList).
    /// </summary>
    public interface ISchDataParameterList : ISchDataGraphicalObject
    {
    }
}
