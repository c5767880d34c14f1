using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's RTFLink object (implemented by Melnotro.Sch.DataModel's SchDataRTFLink).
    /// </summary>
    public interface ISchDataRTFLink : ISchDataRectangularEntryContainer
    {
        bool GetCollapsed();
        ISchDataParameter GetComment();
        string GetRTFFileName();
        void SetCollapsed(bool argValue);
        void SetComment(ISchDataParameter argValue);
        void SetRTFFileName(string argValue);
    }
}
