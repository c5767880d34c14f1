/*
 * Extends the polygon contract with shapes for the polyline's start and end, read and written
 * through paired get and set methods.
 */
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's Polyline object (implemented by Melnotro.Sch.DataModel's SchDataPolyline).
    /// </summary>
    public interface ISchDataPolyline : ISchDataPolygon
    {
        TLineShape GetEndLineShape();
        /// <summary>
        /// One size covers both ends, so this interface cannot size the start and end shapes
        /// separately.
        /// </summary>
        Rt_Schematic.TSize GetLineShapeSize();
        TLineShape GetStartLineShape();
        void SetEndLineShape(TLineShape argValue);
        void SetLineShapeSize(Rt_Schematic.TSize argValue);
        void SetStartLineShape(TLineShape argValue);
    }
}
