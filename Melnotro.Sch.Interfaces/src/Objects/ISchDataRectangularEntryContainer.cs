using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's RectangularEntryContainer object (implemented by Melnotro.Sch.DataModel's SchDataRectangularEntryContainer).
    /// </summary>
    public interface ISchDataRectangularEntryContainer : ISchDataRectangularGroup
    {
        Rt_Schematic.TSize GetLineWidth();
        void SetLineWidth(Rt_Schematic.TSize argValue);
    }
}
