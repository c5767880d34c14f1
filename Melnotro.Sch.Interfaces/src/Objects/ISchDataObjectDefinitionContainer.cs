using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// A role of the schematic data model's objects: object definition container.
    /// </summary>
    public interface ISchDataObjectDefinitionContainer
    {
        string ObjectDefinitionId { get; }
    }
}
