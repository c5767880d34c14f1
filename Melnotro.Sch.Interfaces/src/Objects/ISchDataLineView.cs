using Basic;
using EDMS_ConstantGUIDs;
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;
using System.Collections.Generic;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's LineView object (implemented by Melnotro.Sch.DataModel's SchDataLineView).
    /// </summary>
    public interface ISchDataLineView : ISchDataGraphicalObject
    {
        TRotationBy90 Orientation { get; set; }
        List<TCoordRect> Lines { get; set; }
    }
}
