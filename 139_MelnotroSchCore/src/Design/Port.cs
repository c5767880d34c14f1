/*
 * A two-pin part carrying a harness type and a lazily built set of bus signals, derived from its
 * name, which is the first pin's designator. Pin 1 is the first pin in the list and pin 2 the
 * last. The port's Location is reset to the lowest X and lowest Y of the two pins after rotation,
 * mirroring and grid alignment. A port is floating only when neither pin has a connection. Copies
 * get fresh PinBase copies of both pins but share the Signals instance.
 */
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Core.Model.Core.CrossProbing;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils.HotSpot;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Rt_Schematic;
using SCHInterfaces;
using System.Diagnostics;

namespace Melnotro.Sch.Core.Design;

[DebuggerDisplay("{Location,nq}, {GetPin1().Designator}")]
public class Port : PartBase, IHasHarnessType, ITraceObject, IOutLink, IFloatableObject
{
    private readonly string harnessType;
    public new ISchDataPort SchData => base.SchData as ISchDataPort;
    public Lazy<BusSignals> Signals { get; }

    public Port(Layer2Id id, string harnessType,
        PinBase pin1, PinBase pin2) :
        base(id)
    {
        // Insertion order sets the roles: pin1 is added first and becomes GetPin1, and pin2 is
        // added last and becomes GetPin2.
        AddPinBase(pin1);
        AddPinBase(pin2);

        this.harnessType = harnessType;

        Signals = new Lazy<BusSignals>(() => BusSignals.Create(GetName()));
    }

    public Port(Port port) :
        base(port)
    {
        harnessType = port.harnessType;
        // The Lazy object itself is shared, so both ports see the same BusSignals once either one
        // evaluates it.
        Signals = port.Signals;

        AddPinBase(new PinBase(port.GetPin1()));
        AddPinBase(new PinBase(port.GetPin2()));
    }

    public string GetHarnessType()
    {
        return harnessType;
    }

    public bool IsHarnessTypeDefined()
    {
        // An empty string means no harness type is defined.
        return harnessType.Length > 0;
    }

    public PinBase GetPin1()
    {
        return GetPins()[0];
    }

    public PinBase GetPin2()
    {
        IReadOnlyList<PinBase> pins = GetPins();

        // Uses the last index rather than 1; with the two pins the constructors add, this is the
        // second pin.
        return pins[pins.Count - 1];
    }

    public bool IsVertical()
    {
        // Both pin ends have the same X when the port runs vertically; coincident pins also count
        // as vertical.
        return GetPin1().Location.X == GetPin2().Location.X;
    }

    public override string GetName()
    {
        return GetPin1().Designator;
    }

    public BusSignals GetSignals()
    {
        return Signals.Value;
    }

    public bool IsFloating()
    {
        return !GetPin1().HasConnection() && !GetPin2().HasConnection();
    }

    public override void Accept(IObjectVisitor visitor)
    {
        if (visitor is ISchObjectVisitor schCanvasPortVisitor)
        {
            schCanvasPortVisitor.Visit(this);
        }
    }

    public override void Rotate(Point centerPoint, TRotationBy90 rotation)
    {
        base.Rotate(centerPoint, rotation);

        // The base call has already moved the pins, so the location is rebuilt from them. Example:
        // pins at (10, 40) and (30, 40) give Location (10, 40).
        UpdateLocation();
    }

    public override void Mirror(Point axis)
    {
        base.Mirror(axis);

        UpdateLocation();
    }

    private void UpdateLocation()
    {
        Point loc1 = GetPin1().Location;
        Point loc2 = GetPin2().Location;

        int x = Math.Min(loc1.X, loc2.X);
        int y = Math.Min(loc1.Y, loc2.Y);

        Location = new Point(x, y);
    }

    public override void AlignToGrid(int gridSize)
    {
        if (gridSize <= 0)
        {
            throw new ArgumentException("Negative grid size");
        }

        IHotSpotArray hotSpotArray = HotSpotArrayFactory.Instance.CreateHotSpotArray();
        // Each pin is snapped on its own, so the two pins can shift by different offsets.
        // UpdateLocation then rebuilds the corner from the new pin positions.
        foreach (var pin in GetPins())
        {
            hotSpotArray.Reset();
            hotSpotArray.AddSingleLocation(pin.Location.ToLocation());

            var offs = HotSpotUtils.GetOffset_ForBestGrid(hotSpotArray, false, 0, true, gridSize);

            pin.MoveBy(offs.X, offs.Y);
        }

        UpdateLocation();
    }

    Layer2Id ITraceObject.Id => Id;
}
