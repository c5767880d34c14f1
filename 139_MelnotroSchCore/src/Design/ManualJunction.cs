/*
 * A user-placed junction modeled as a net whose path is two identical points at the given
 * location. It exposes junction-typed schematic data and routes visitors to its own Visit
 * overload.
 */
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;

namespace Melnotro.Sch.Core.Design;

public sealed class ManualJunction : Net
{
    public new ISchDataJunction SchData => GetSchData() as ISchDataJunction;


    public ManualJunction(Layer2Id id, Point location) : base(id)
    {
        SetPath(new[] { location, location });
        Location = location;
    }


    public ManualJunction(ManualJunction manualJunction) : base(manualJunction)
    {
    }


    public override void Accept(IObjectVisitor visitor)
    {
        (visitor as ISchObjectVisitor)?.Visit(this);
    }
}
