using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's Directive object (implemented by Melnotro.Sch.DataModel's SchDataDirective).
    /// </summary>
    public interface ISchDataDirective : ISchDataGraphicalObject
    {
    }
}
