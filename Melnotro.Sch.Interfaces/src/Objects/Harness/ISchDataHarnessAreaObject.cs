using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;

namespace Melnotro.Sch.Interfaces.Objects.Harness
{
    /// <summary>
    /// A role of the schematic data model's objects: harness area object.
    /// </summary>
    public interface ISchDataHarnessAreaObject
    {
    }
}
