using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's OpenBusPort object (implemented by Melnotro.Sch.DataModel's SchDataOpenBusPort).
    /// </summary>
    public interface ISchDataOpenBusPort : ISchDataGraphicalObject
    {
        int GetIndex();
        int GetNumber();
        string GetPrefix();
        TOpenBusPortSide GetSide();
        void SetCaption(string argValue);
        void SetSide(TOpenBusPortSide argValue);
    }
}
