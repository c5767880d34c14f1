using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's Hyperlink object (implemented by Melnotro.Sch.DataModel's SchDataHyperlink).
    /// </summary>
    public interface ISchDataHyperlink : ISchDataLabel
    {
    }
}
