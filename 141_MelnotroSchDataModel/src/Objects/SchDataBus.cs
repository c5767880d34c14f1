/*
 * A wire type with no state or behaviour of its own; everything comes from SchDataWire.
 */
using RT_SchDataModel;
using Rt_Schematic;
using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Sch.DataModel.Objects
{
    public class SchDataBus : SchDataWire, ISchDataBus
    {
        public SchDataBus(Rt_Schematic.ISch_BasicContainer owner, Rt_Schematic.TObjectId objectId) : base(owner, objectId)
        {
        }
    }
}
