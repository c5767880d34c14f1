/*
 * A placeable part with an id and graphical schematic data that lists its pins, with a flag about
 * hidden pins, and finds child objects by id.
 */
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Sch.Layer2Base.Design.Interfaces;

public interface ILayer2PartBase : ILayer2PlaceableObject
{
    Layer2Id Id { get; }
    ISchDataGraphicalObject SchData { get; }
    IEnumerable<ILayer2PinBase> GetLayer2PinsBase(bool ignoreHidden = false);
    ILayer2CoreObject? GetLayer2Object(Layer2Id id);
}
