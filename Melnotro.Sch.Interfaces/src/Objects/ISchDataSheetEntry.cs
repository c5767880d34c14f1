using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's SheetEntry object (implemented by Melnotro.Sch.DataModel's SchDataSheetEntry).
    /// </summary>
    public interface ISchDataSheetEntry : ISchDataBasicEntry
    {
        TArrowKind GetArrowKind();
        TPortIO GetIOType();
        TPortArrowStyle GetStyle();
        void SetArrowKind(TArrowKind argValue);
        void SetIOType(TPortIO argValue);
        void SetStyle(TPortArrowStyle argValue);
    }
}
