using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's CollapsiblePolygon object (implemented by Melnotro.Sch.DataModel's SchDataCollapsiblePolygon).
    /// </summary>
    public interface ISchDataCollapsiblePolygon : ISchDataStraightPolygon
    {
        bool GetCollapsed();
        void SetCollapsed(bool argValue);
    }
}
