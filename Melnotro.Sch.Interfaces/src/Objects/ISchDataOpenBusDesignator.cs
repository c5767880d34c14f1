using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's OpenBusDesignator object (implemented by Melnotro.Sch.DataModel's SchDataOpenBusDesignator).
    /// </summary>
    public interface ISchDataOpenBusDesignator : ISchDataParameter
    {
    }
}
