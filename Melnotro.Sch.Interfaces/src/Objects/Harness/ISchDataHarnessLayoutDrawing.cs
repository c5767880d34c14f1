using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Sch.Interfaces.Objects.Harness
{
    /// <summary>
    /// The schematic data model's HarnessLayoutDrawing object (implemented by Melnotro.Sch.DataModel's SchDataHarnessLayoutDrawing).
    /// </summary>
    public interface ISchDataHarnessLayoutDrawing : ISchDataHarnessDocument
    {
        RT_SchDataModel.ISchDataObject GetObjectByUniqueId(string value);
    }
}
