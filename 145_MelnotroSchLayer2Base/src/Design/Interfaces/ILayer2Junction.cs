/*
 * A point on a connection that knows its own id, its owner's id, and any attached pin.
 */
using Melnotro.Sch.Base.Geometry;

namespace Melnotro.Sch.Layer2Base.Design.Interfaces;

public interface ILayer2Junction : ILayer2CoreObject
{
    Layer2Id Id { get; }
    Layer2Id OwnerId { get; }
    Point Location { set; get; }

    Layer2Id PinId { get; }
    bool HasPin();
}
