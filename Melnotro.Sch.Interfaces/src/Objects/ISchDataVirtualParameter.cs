using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's VirtualParameter object (implemented by Melnotro.Sch.DataModel's SchDataVirtualParameter).
    /// </summary>
    public interface ISchDataVirtualParameter : ISchDataGraphicalObject
    {
        ISchDataLabel GetText();
        void SetText(ISchDataLabel value);
        ISchDataRoundRectangle GetBackground();
        ISchDataPolyline GetSnapLine();
        bool GetIsHidden();
        void SetIsHidden(bool value);
    }
}
