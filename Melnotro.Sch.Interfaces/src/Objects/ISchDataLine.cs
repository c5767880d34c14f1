using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;
using rt_basic;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's Line object (implemented by Melnotro.Sch.DataModel's SchDataLine).
    /// </summary>
    public interface ISchDataLine : ISchDataGraphicalObject
    {
        TLocation GetCorner();
        TLineStyle GetLineStyle();
        Rt_Schematic.TSize GetLineWidth();
        void SetCorner(TLocation value);
        void SetLineStyle(TLineStyle value);
        void SetLineWidth(Rt_Schematic.TSize value);
    }
}
