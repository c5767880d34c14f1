/*
 * SignalHarness is a Connection of type eSignalHarness with a Color. The color starts at a fixed
 * default, is taken from SchData when SetSchData receives an ISchDataSignalHarness, and is carried
 * over by the copy constructor.
 */
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Design;

public class SignalHarness : Connection
{
    public new ISchDataSignalHarness? SchData => base.SchData as ISchDataSignalHarness;

    public uint Color { get; private set; } = 0xE7BCAD;

    public SignalHarness(Layer2Id id)
        : base(id)
    {
    }

    public SignalHarness(SignalHarness signalHarness)
        : base(signalHarness)
    {
        Color = signalHarness.Color;
    }

    public override void SetSchData(ISchDataGraphicalObject schData)
    {
        base.SetSchData(schData);

        // For data of any other type, Color keeps its previous value.
        if (SchData is not null)
        {
            Color = SchData.GetColor();
        }
    }

    public override ConnectionType GetConnectionType() => ConnectionType.eSignalHarness;

    public override void Accept(Layer2Base.Design.Interfaces.IObjectVisitor visitor)
    {
        (visitor as ISchObjectVisitor)?.Visit(this);
    }
}
