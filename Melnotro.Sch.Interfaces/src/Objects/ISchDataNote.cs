using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's Note object (implemented by Melnotro.Sch.DataModel's SchDataNote).
    /// </summary>
    public interface ISchDataNote : ISchDataTextFrame
    {
        string GetAuthor();
        bool GetCollapsed();
        void SetAuthor(string argValue);
        void SetCollapsed(bool argValue);
    }
}
