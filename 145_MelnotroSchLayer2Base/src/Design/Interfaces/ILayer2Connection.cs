/*
 * Contract for a placeable connection identified by a Layer2Id. It holds a path of junctions and
 * segments, links to pins, and lists the ids of attached net labels and directive objects. Its
 * path can be set, inserted into or cleared, and junctions can be removed. Optimize reports
 * through its bool result.
 */
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Layer2Base.Editor.Interfaces;

namespace Melnotro.Sch.Layer2Base.Design.Interfaces;

public interface ILayer2Connection : ILayer2PlaceableObject
{
    Layer2Id Id { get; }

    void Clear();
    IReadOnlyList<Layer2Id> GetNetLabelsIds();
    IReadOnlyList<Layer2Id> GetDirectiveObjectsIds();
    IReadOnlyList<ILayer2Junction> GetLayer2Path();
    void SetPath(IEnumerable<Point> points);
    IReadOnlyList<ILayer2Junction> GetPath(Point location);
    void InsertPath(int idx, IEnumerable<Point> points);
    /// <summary>
    /// proximityDelta defaults to 0, which asks for the pin to attach at the given point with no
    /// tolerance.
    /// </summary>
    bool ConnectPin(Point point, Layer2Id pinId, int proximityDelta = 0);
    IEnumerable<ILayer2Segment> GetLayer2Segments();
    IEnumerable<Layer2Id> GetConnectedPinsIds();
    void RemoveJunction(Layer2Id junctionId);
    bool DisconnectPin(Layer2Id pinId);
    ILayer2Junction? GetLayer2Junction(Layer2Id id);
    IReadOnlyList<ILayer2Junction> GetLayer2Junctions();
    bool Optimize();
}
