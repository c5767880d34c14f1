/*
 * A single-pin part whose name is that pin's designator and whose bus signals are parsed lazily
 * from that name. It counts as floating while its pin has no connection. When sch data is attached
 * it takes orientation and mirror state from that data, and mirroring also transforms the
 * orientation.
 */
using System;
using System.Linq;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;

namespace Melnotro.Sch.Core.Design;

[System.Diagnostics.DebuggerDisplay("{Location,nq}, {GetPin().Designator}")]
public sealed class CrossSheetConnector : PartBase, ITraceObject, IOutLink, IFloatableObject
{
    public new ISchDataCrossSheetConnector SchData => base.SchData as ISchDataCrossSheetConnector;

    public Lazy<BusSignals> Signals { get; }

    Layer2Id ITraceObject.Id => base.Id;

    public CrossSheetConnector(Layer2Id id, PinBase pin)
        : base(id)
    {
        AddPinBase(pin);
        // BusSignals.Create runs on the first access to Signals, so the designator is read at that
        // moment and not at construction.
        Signals = new Lazy<BusSignals>(() => BusSignals.Create(GetName()));
    }

    public CrossSheetConnector(CrossSheetConnector crossSheetConnector)
        : base(crossSheetConnector)
    {
        // The copy shares the same Lazy instance, so both connectors see one BusSignals value,
        // computed at most once.
        Signals = crossSheetConnector.Signals;
        AddPinBase(new PinBase(crossSheetConnector.GetPin()));
    }

    public PinBase GetPin()
    {
        // First throws on an empty sequence; both constructors add exactly one pin.
        return GetPinsBase().First();
    }

    public override string GetName()
    {
        return GetPin().Designator;
    }

    public BusSignals GetSignals()
    {
        return Signals.Value;
    }

    public bool IsFloating()
    {
        return !GetPin().HasConnection();
    }

    public override void Accept(IObjectVisitor visitor)
    {
        (visitor as ISchObjectVisitor)?.Visit(this);
    }

    public override void SetSchData(ISchDataGraphicalObject schData)
    {
        base.SetSchData(schData);
        if (SchData != null)
        {
            Orientation = SchData.GetOrientation();
            IsMirrored = SchData.GetIsMirrored();
        }
    }

    public override void Mirror(Point axis)
    {
        base.Mirror(axis);
        Orientation = CommandUtils.MirrorOrientation(Orientation);
    }
}
