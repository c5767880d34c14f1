using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's CompileMask object (implemented by Melnotro.Sch.DataModel's SchDataCompileMask).
    /// </summary>
    public interface ISchDataCompileMask : ISchDataCollapsibleRectangle
    {
    }
}
