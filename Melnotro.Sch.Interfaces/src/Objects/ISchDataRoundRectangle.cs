using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's RoundRectangle object (implemented by Melnotro.Sch.DataModel's SchDataRoundRectangle).
    /// </summary>
    public interface ISchDataRoundRectangle : ISchDataRectangle
    {
        int GetCornerXRadius();
        int GetCornerYRadius();
        void SetCornerXRadius(int argValue);
        void SetCornerYRadius(int argValue);
    }
}
