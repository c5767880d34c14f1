/*
 * Contract for an edit session. It supplies an id generator, adds or updates placeable objects,
 * looks objects up in their current or original form, restores originals, and lists the changes
 * recorded so far.
 */
using Melnotro.Sch.Layer2Base.Editor.Interfaces;
using Melnotro.Sch.Layer2Base.Interfaces;

namespace Melnotro.Sch.Layer2Base.Design.Interfaces;

public interface IModelEditHandler
{
    IIdGenerator IdGenerator { get; }
    ILayer2CoreObject? GetLayer2Object(Layer2Id id);
    ILayer2CoreObject? GetLayer2ObjectR(Layer2Id id);
    void AddOrUpdateLayer2Object(ILayer2PlaceableObject l2PlaceableObject);
    ILayer2CoreObject? RestoreLayer2Original(Layer2Id id);
    IEnumerable<IChange> GetLayer2Changes();
    ILayer2CoreObject? GetLayer2ObjectOriginal(Layer2Id id);
}
