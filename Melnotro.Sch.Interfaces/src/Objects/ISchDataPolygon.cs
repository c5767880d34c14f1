/*
 * Describes a polygon: solid and transparent flags, line style and width, and its vertices.
 */
using RT_SchDataModel;
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's Polygon object (implemented by Melnotro.Sch.DataModel's SchDataPolygon).
    /// </summary>
    public interface ISchDataPolygon : ISchDataGraphicalObject
    {
        bool GetIsSolid();
        TLineStyle GetLineStyle();
        Rt_Schematic.TSize GetLineWidth();
        bool GetTransparent();
        ISchDataVertices GetVertices();
        void SetIsSolid(bool argValue);
        void SetLineStyle(TLineStyle argValue);
        void SetLineWidth(Rt_Schematic.TSize argValue);
        void SetTransparent(bool argValue);
        void ReverseVertices();
        /// <summary>
        /// SaveVertices returns nothing and RestoreVertices takes nothing, so whatever they
        /// exchange stays inside the object rather than passing through the caller.
        /// </summary>
        void SaveVertices();
        void RestoreVertices();
    }
}
