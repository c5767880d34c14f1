using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's Designator object (implemented by Melnotro.Sch.DataModel's SchDataDesignator).
    /// </summary>
    public interface ISchDataDesignator : ISchDataParameter
    {
    }
}
