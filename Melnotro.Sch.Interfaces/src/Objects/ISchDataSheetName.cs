using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's SheetName object (implemented by Melnotro.Sch.DataModel's SchDataSheetName).
    /// </summary>
    public interface ISchDataSheetName : ISchDataComplexText
    {
    }
}
