/*
 * Keeps a part's pins in one collection keyed by Layer2Id. Lookups, enumeration and geometric
 * edits all read that one store. MoveBy, Rotate and Mirror transform the part first and then apply
 * the same change to every pin, so the pins stay in step with the part. Snapping points come from
 * the pin locations; the part's own location is used only when there are no pins. The copy
 * constructor copies no pins, so each derived copy constructor must add its own pin copies.
 */
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils.HotSpot;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Extensions;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.Core.Design;

public abstract class PartBase : SchematicObject, IComplexObject<CoreObject>,
                                 IConnectionItem, ILayer2PartBase
{
    private readonly HybridObjectsDictionary<PinBase> pins;

    protected PartBase(Layer2Id id) :
        base(id)
    {
        pins = new HybridObjectsDictionary<PinBase>();
    }

    protected PartBase(PartBase partBase) :
        base(partBase)
    {
        // Only reserves room for as many pins as the source has. The collection starts empty, and
        // derived copies such as Port and PowerObject add fresh pin copies after this runs.
        pins = new HybridObjectsDictionary<PinBase>(partBase.pins.Count);
    }

    public abstract string GetName();

    protected IReadOnlyList<PinBase> GetPins() => pins.GetList();

    /// <param name="ignoreHidden">ignore implicit visibility of hidden power pins</param>
    /// <returns>visible pins if ignoreHidden is set to true, otherwise return all pins</returns>
    public virtual IEnumerable<PinBase> GetPinsBase(bool ignoreHidden = false)
    {
        if (ignoreHidden)
        {
            // Filters by type, so only HiddenPin instances are dropped and every other PinBase
            // subclass is kept.
            return pins.Where(pin => pin is not HiddenPin);
        }

        return pins;
    }

    public IEnumerable<ILayer2PinBase> GetLayer2PinsBase(bool ignoreHidden = false) => GetPinsBase(ignoreHidden);
    
    public IEnumerable<HiddenPin> GetHiddenPins()
    {
        foreach (CoreObject coreObject in pins)
        {
            if (coreObject is HiddenPin hiddenPin)
            {
                yield return hiddenPin;
            }
        }
    }

    public virtual CoreObject? GetObject(Layer2Id id)
    {
        // On a miss, TryGetValue leaves pin null, so the method returns null instead of throwing.
        pins.TryGetValue(id, out PinBase? pin);
        return pin;
    }

    public ILayer2CoreObject? GetLayer2Object(Layer2Id id) => GetObject(id);

    public virtual IEnumerable<CoreObject> GetObjects() => pins;

    protected void AddPinBase(PinBase pin)
    {
        // Setting the owner here means a derived class cannot add a pin without linking it back to
        // this part.
        pin.SetOwner(this);
        pins.Add(pin);
    }

    protected void RemovePinBase(Layer2Id pinId)
    {
        pins.Remove(pinId);
    }

    public override void MoveBy(int dx, int dy)
    {
        base.MoveBy(dx, dy);

        // The default ignoreHidden=false includes hidden pins, so hidden power pins move, rotate
        // and mirror along with the visible ones.
        foreach (PinBase pin in GetPinsBase())
        {
            pin.MoveBy(dx, dy);
        }
    }

    public override void Rotate(Point centerPoint, TRotationBy90 rotation)
    {
        base.Rotate(centerPoint, rotation);

        foreach (PinBase pin in GetPinsBase())
        {
            pin.Rotate(centerPoint, rotation);
        }
    }

    public override void Mirror(Point axis)
    {
        base.Mirror(axis);

        foreach (PinBase pin in GetPinsBase())
        {
            pin.Mirror(axis);
        }
    }

    protected override void GetSnappingPoints(IHotSpotArray array)
    {
        // Records whether any pin gave a point, so the part's own location is added only when the
        // pin loop added nothing.
        bool snappingPointWasAdded = false;

        foreach (PinBase pin in GetPinsBase())
        {
            array.AddSingleLocation(pin.Location.ToLocation());
            snappingPointWasAdded = true;
        }

        if (!snappingPointWasAdded)
        {
            //Normally this case should never happen...
            array.AddSingleLocation(Location.ToLocation());
        }
    }

    Layer2Id ILayer2PartBase.Id => Id;
}
