using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;
using System.Collections.Generic;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's Wire object (implemented by Melnotro.Sch.DataModel's SchDataWire).
    /// </summary>
    public interface ISchDataWire : ISchDataPolygon
    {
        IReadOnlyList<string> ConnectedJunctionsUniqueIds { get; set; }
        string AssignedInterface { get; set; }
        string AssignedInterfaceSignal { get; set; }
        uint GetUnderlineColor();
        void SetUnderlineColor(uint argValue);
    }
}
