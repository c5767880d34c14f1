using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's SheetFileName object (implemented by Melnotro.Sch.DataModel's SchDataSheetFileName).
    /// </summary>
    public interface ISchDataSheetFileName : ISchDataComplexText
    {
    }
}
