/*
 * Contract for the document model at this layer. It wraps a schematic data document and enumerates
 * its placeable objects. It also builds an obstacles factory for routing, and it creates, prepares
 * and looks up connections and their links, taking the owning document and an edit handler where
 * needed.
 */
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Editor.Interfaces;
using Melnotro.Sch.Layer2Base.Router;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.Layer2Base.Design.Interfaces;

public interface ILayer2Document : ILayer2CoreObject
{
    ISchDataDocument SchDataDocument { get; }
    IEnumerable<ILayer2PlaceableObject> GetObjectsBase();
    ObstaclesFactory CreateObstaclesFactory();
    TObjectId GetConnectionObjectId(ILayer2Connection connection);
    ILayer2Connection PrepareConnection(ILayer2Connection connection, List<Layer2Id> connectedPins, ISchDocument documentOwner, IModelEditHandler editHandler);
    ILayer2Connection? CreateConnection(Layer2Id id, TObjectId type, ISchDocument document, IModelEditHandler editHandler);
    ILayer2ConnectionLink? GetLayer2ConnectionLink(Layer2Id connectionId);
}
