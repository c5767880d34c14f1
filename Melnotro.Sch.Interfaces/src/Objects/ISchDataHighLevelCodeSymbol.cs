using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's HighLevelCodeSymbol object (implemented by Melnotro.Sch.DataModel's SchDataHighLevelCodeSymbol).
    /// </summary>
    public interface ISchDataHighLevelCodeSymbol : ISchDataSheetSymbol
    {
    }
}
