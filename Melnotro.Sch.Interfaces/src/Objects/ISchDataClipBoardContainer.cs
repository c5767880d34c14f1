using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's ClipBoardContainer object (implemented by Melnotro.Sch.DataModel's SchDataClipBoardContainer).
    /// </summary>
    public interface ISchDataClipBoardContainer : ISchDataGraphicalObject
    {
    }
}
