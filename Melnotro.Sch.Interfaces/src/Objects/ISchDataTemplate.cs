using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's Template object (implemented by Melnotro.Sch.DataModel's SchDataTemplate).
    /// </summary>
    public interface ISchDataTemplate : ISchDataGraphicalObject
    {
        string GetFileName();
        void SetFileName(string argValue);
    }
}
