using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Interfaces.Objects;
using Rt_Schematic;

namespace Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign
{
    /// <summary>
    /// The schematic data model's FunctionalTextFrame object (implemented by Melnotro.Sch.DataModel's SchDataFunctionalTextFrame).
    /// </summary>
    public interface ISchDataFunctionalTextFrame : ISchDataTextFrame
    {
        TVerticalAlign VerticalAlignment { get; set; }
        bool IsHidden { get; set; }
        ISchDataKeyComponent KeyComponent { get; set; }
    }
}
