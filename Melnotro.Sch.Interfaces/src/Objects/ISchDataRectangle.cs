/*
 * Adds a corner to the location inherited from the graphical contract, so a rectangle carries two
 * TLocation values. It also has solid and transparent flags and a line style and width that match
 * the polygon's.
 */
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;
using rt_basic;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's Rectangle object (implemented by Melnotro.Sch.DataModel's SchDataRectangle).
    /// </summary>
    public interface ISchDataRectangle : ISchDataGraphicalObject
    {
        TLocation GetCorner();
        bool GetIsSolid();
        TLineStyle GetLineStyle();
        Rt_Schematic.TSize GetLineWidth();
        bool GetTransparent();
        void SetCorner(TLocation value);
        void SetIsSolid(bool value);
        void SetLineStyle(TLineStyle value);
        void SetLineWidth(Rt_Schematic.TSize value);
        void SetTransparent(bool value);
    }
}
