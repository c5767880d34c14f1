using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;
using rt_basic;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's StraightPolygon object (implemented by Melnotro.Sch.DataModel's SchDataStraightPolygon).
    /// </summary>
    public interface ISchDataStraightPolygon : ISchDataPolygon
    {
        TLocation GetCorner();
        void SetCorner(TLocation value);
    }
}
