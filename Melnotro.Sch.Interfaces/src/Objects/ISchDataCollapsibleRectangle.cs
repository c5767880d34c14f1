using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's CollapsibleRectangle object (implemented by Melnotro.Sch.DataModel's SchDataCollapsibleRectangle).
    /// </summary>
    public interface ISchDataCollapsibleRectangle : ISchDataRectangle
    {
        bool GetCollapsed();
        void SetCollapsed(bool argValue);
    }
}
