using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// A data object that keeps the unique id it had before its id was regenerated.
    /// </summary>
    public interface IKeepPreviousUniqueId
    {
        string GetUniqueIdPrevious();
        void ResetUniqueIdPrevious();
    }
}
