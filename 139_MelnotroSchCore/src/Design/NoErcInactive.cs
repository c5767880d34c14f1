/*
 * A schematic data object with no state beyond its base; it only routes visitors to its own Visit
 * overload.
 */
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;

namespace Melnotro.Sch.Core.Design;


public class NoErcInactive : SchematicDataObject
{
    public NoErcInactive(Layer2Id id) : base(id)
    {
    }


    public NoErcInactive(NoErcInactive noErc) : base(noErc)
    {
    }


    public override void Accept(IObjectVisitor visitor)
    {
        (visitor as ISchObjectVisitor)?.Visit(this);
    }
}
