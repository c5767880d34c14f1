using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's Pie object (implemented by Melnotro.Sch.DataModel's SchDataPie).
    /// </summary>
    public interface ISchDataPie : ISchDataArc
    {
        bool GetIsSolid();
        void SetIsSolid(bool argValue);
    }
}
