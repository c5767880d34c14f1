using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Sch.Interfaces.Objects.Harness
{
    /// <summary>
    /// The schematic data model's HarnessWireLabel object (implemented by Melnotro.Sch.DataModel's SchDataHarnessWireLabel).
    /// </summary>
    public interface ISchDataHarnessWireLabel : ISchDataNetLabel
    {
        string ConnectedWireUniqueId { get; set; }
        bool IsConnectedToAnyWire();
    }
}
