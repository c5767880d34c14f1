using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's ReuseBlockPartInfo object (implemented by Melnotro.Sch.DataModel's SchDataReuseBlockPartInfo).
    /// </summary>
    public interface ISchDataReuseBlockPartInfo
    {
        bool IsPresent { get; set; }
        string GetUniqueId();
        string GetUniqueIdInReuseBlock();
    }
}
