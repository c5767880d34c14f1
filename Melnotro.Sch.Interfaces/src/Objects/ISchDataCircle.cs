/*
 * Declares a circle graphical object with a radius, line width and solid and transparent flags,
 * each read and written through a Get and Set method pair.
 */
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's Circle object (implemented by Melnotro.Sch.DataModel's SchDataCircle).
    /// </summary>
    public interface ISchDataCircle : ISchDataGraphicalObject
    {
        bool GetIsSolid();
        Rt_Schematic.TSize GetLineWidth();
        int GetRadius();
        bool GetTransparent();
        void SetIsSolid(bool argValue);
        void SetLineWidth(Rt_Schematic.TSize argValue);
        void SetRadius(int argValue);
        void SetTransparent(bool argValue);
    }
}
