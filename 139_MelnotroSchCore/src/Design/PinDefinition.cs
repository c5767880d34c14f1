/*
 * A core object that holds only an id. Both constructors pass straight through to CoreObject, and
 * the class adds no state or behavior of its own.
 */
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils.HotSpot;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using SCHInterfaces;

namespace Melnotro.Sch.Core.Design;

public class PinDefinition : CoreObject
{
    public PinDefinition(Layer2Id id) :
        base(id)
    {
    }

    public PinDefinition(PinDefinition pinDefinition) :
        base(pinDefinition)
    {
    }
}
