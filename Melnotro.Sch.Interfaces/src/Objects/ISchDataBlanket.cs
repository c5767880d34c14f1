using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's Blanket object (implemented by Melnotro.Sch.DataModel's SchDataBlanket).
    /// </summary>
    public interface ISchDataBlanket : ISchDataCollapsiblePolygon
    {
    }
}
