using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's Bezier object (implemented by Melnotro.Sch.DataModel's SchDataBezier).
    /// </summary>
    public interface ISchDataBezier : ISchDataPolygon
    {
    }
}
