using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's ErrorMarker object (implemented by Melnotro.Sch.DataModel's SchDataErrorMarker).
    /// </summary>
    public interface ISchDataErrorMarker : ISchDataDirective
    {
    }
}
