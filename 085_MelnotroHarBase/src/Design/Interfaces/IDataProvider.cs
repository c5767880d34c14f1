/*
 * Extends the base data provider with the unit system and with copy, lookup, add and remove
 * operations, all by id, for placeable objects and for non-canvas objects.
 */
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Rt_Schematic;

#nullable enable
namespace Melnotro.Har.Base.Design.Interfaces;

public interface IDataProvider : IDataProviderBase
{
    TUnitSystem UnitSystem { get; }
    PlaceableObject CreateObjectCopy(PlaceableObject placeableObject);
    CoreNonCanvasObject CreateNonCanvasObjectCopy(CoreNonCanvasObject coreNonCanvasObject);
    /// <summary>
    /// The lookups are declared nullable, so callers must handle an id that finds no object.
    /// </summary>
    CoreCanvasObject? GetCoreCanvasObject(Layer2Id coreCanvasObjectId);
    PlaceableObject? GetPlaceableObject(Layer2Id placeableObjectId);
    CoreNonCanvasObject? GetCoreNonCanvasObject(Layer2Id coreNonCanvasObjectId);
    void AddObject(PlaceableObject placeableObject);
    void RemoveObject(Layer2Id placeableObjectId);
    void AddNonCanvasObject(CoreNonCanvasObject coreNonCanvasObject);
    void RemoveNonCanvasObject(Layer2Id coreNonCanvasObjectId);
}
