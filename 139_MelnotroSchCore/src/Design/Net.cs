/*
 * The plain wire connection: it reports ConnectionType.eNet and routes visitors to the
 * net-specific Visit overload. Empty nets and manual junctions build on it.
 */
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;

namespace Melnotro.Sch.Core.Design;


public class Net : Connection
{
    public Net(Layer2Id id) : base(id)
    {
    }


    public Net(Net net) : base(net)
    {
    }


    public override ConnectionType GetConnectionType()
    {
        return ConnectionType.eNet;
    }


    public override void Accept(IObjectVisitor visitor)
    {
        (visitor as ISchObjectVisitor)?.Visit(this);
    }
}
