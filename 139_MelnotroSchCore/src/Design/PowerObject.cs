/*
 * A one-pin part for power symbols. Its name, signals and floating state all come from that single
 * pin. SetSchData also copies orientation and mirroring from the data, read as ISchDataLabel.
 * Mirror flips the part's orientation after the base class has mirrored the part and its pin.
 */
using System.Diagnostics;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils.HotSpot;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using SCHInterfaces;

namespace Melnotro.Sch.Core.Design;

[DebuggerDisplay("{Location,nq}, {GetPin().Designator}")]
public sealed class PowerObject : PartBase, ITraceObject, IOutLink, IFloatableObject
{
    public new ISchDataPower SchData => base.SchData as ISchDataPower;

    public PowerObject(Layer2Id id, PinBase pin):
        base(id)
    {
        AddPinBase(pin);
    }

    public PowerObject(PowerObject powerObject) :
        base(powerObject)
    {
        AddPinBase(new PinBase(powerObject.GetPin()));
    }

    public PinBase GetPin()
    {
        // First() throws on an empty sequence; both constructors add exactly one pin.
        return GetPinsBase().First();
    }

    public override string GetName()
    {
        return GetPin().Designator;
    }

    public BusSignals GetSignals()
    {
        return GetPin().Signals.Value;
    }

    public bool IsFloating()
    {
        return !GetPin().HasConnection();
    }

    public override void Accept(IObjectVisitor visitor)
    {
        if (visitor is ISchObjectVisitor schCanvasPowerObjectVisitor)
        {
            schCanvasPowerObjectVisitor.Visit(this);
        }
    }

    public override void SetSchData(ISchDataGraphicalObject? schData)
    {
        base.SetSchData(schData);

        if (SchData is not null)
        {
            // The cast requires the power data to implement ISchDataLabel; otherwise it throws
            // InvalidCastException.
            Orientation = ((ISchDataLabel)SchData!).GetOrientation();
            IsMirrored = ((ISchDataLabel)SchData).GetIsMirrored();
        }
    }

    public override void Mirror(Point axis)
    {
        base.Mirror(axis);
        // This changes the part's own Orientation; the pin's orientation was already mirrored by
        // PinBase.Mirror, reached through base.Mirror.
        Orientation = CommandUtils.MirrorOrientation(Orientation);
    }

    Layer2Id ITraceObject.Id => Id;
}
