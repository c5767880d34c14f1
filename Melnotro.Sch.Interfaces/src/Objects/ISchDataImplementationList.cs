using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's ImplementationList object (implemented by Melnotro.Sch.DataModel's SchDataImplementationList).
    /// </summary>
    public interface ISchDataImplementationList : ISchDataGraphicalObject
    {
    }
}
