using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's ConnectionLine object (implemented by Melnotro.Sch.DataModel's SchDataConnectionLine).
    /// </summary>
    public interface ISchDataConnectionLine : ISchDataLine
    {
    }
}
