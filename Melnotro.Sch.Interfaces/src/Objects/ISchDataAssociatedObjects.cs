using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's AssociatedObjects object (implemented by Melnotro.Sch.DataModel's SchDataAssociatedObjects).
    /// </summary>
    public interface ISchDataAssociatedObjects : ISchDataContainer
    {
        AssociatedObjectType AssociatedObjectType { get; set; }
    }
}
