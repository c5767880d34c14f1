using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's OpenBusLink object (implemented by Melnotro.Sch.DataModel's SchDataOpenBusLink).
    /// </summary>
    public interface ISchDataOpenBusLink : ISchDataBezier
    {
        void SetPortIn(string argValue);
        void SetPortOut(string argValue);
    }
}
