using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's TaskHolder object (implemented by Melnotro.Sch.DataModel's SchDataTaskHolder).
    /// </summary>
    public interface ISchDataTaskHolder : ISchDataGraphicalObject
    {
        string GetText();
        void SetText(string argValue);
        void SetInstanceName(string argValue);
        void SetNameColor(uint argValue);
        void SetProcess(string argValue);
    }
}
