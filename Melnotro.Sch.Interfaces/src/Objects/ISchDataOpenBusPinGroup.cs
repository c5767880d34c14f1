using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's OpenBusPinGroup object (implemented by Melnotro.Sch.DataModel's SchDataOpenBusPinGroup).
    /// </summary>
    public interface ISchDataOpenBusPinGroup : ISchDataContainer
    {
        string GetDesignator();
        string GetHarnessType();
        void SetDesignator(string argValue);
        void SetHarnessType(string argValue);
    }
}
