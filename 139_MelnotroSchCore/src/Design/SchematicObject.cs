/*
 * Base class for schematic objects that may carry an ISchDataGraphicalObject. SetSchData stores
 * the object and sets Location from it. AlignToGrid collects snapping points through the
 * overridable GetSnappingPoints (by default only Location), asks HotSpotUtils for the offset to
 * the best grid position and moves the object by that offset.
 */
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.DataModel.EngineObjects.Utils.HotSpot;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using SCHInterfaces;

namespace Melnotro.Sch.Core.Design;

public abstract class SchematicObject : CoreCanvasObject,
    ILayer2PlaceableObject,
    ILayer2CoreCanvasObject,
    ILayer2CoreObject,
    IHasSchData
{
    public ISchDataGraphicalObject? SchData { get; private set; }

    protected SchematicObject(Layer2Id id)
        : base(id)
    {
    }

    protected SchematicObject(SchematicObject schematicObject)
        : base(schematicObject)
    {
        // The copy holds the same SchData reference as the source.
        SchData = schematicObject.SchData;
    }

    protected override SchematicData? GetSchematic()
        => OwnerObject as SchematicData;

    public ISchDataGraphicalObject? GetSchData() => SchData;

    public virtual void SetSchData(ISchDataGraphicalObject schData)
    {
        SchData = schData;
        Location = schData.GetLocation().ToPoint();
    }

    public override void AlignToGrid(int gridSize)
    {
        // gridSize must be positive; zero also throws.
        if (gridSize <= 0)
            throw new ArgumentException("Negative grid size");

        var hotSpotArray = HotSpotArrayFactory.Instance.CreateHotSpotArray();
        GetSnappingPoints(hotSpotArray);

        var offset = HotSpotUtils.GetOffset_ForBestGrid(hotSpotArray, false, 0, true, gridSize);
        // MoveBy is skipped when the offset is zero, so derived classes do no work when there is
        // nothing to move.
        if (offset.X != 0 || offset.Y != 0)
            MoveBy(offset.X, offset.Y);
    }

    protected virtual void GetSnappingPoints(IHotSpotArray array)
    {
        array.AddSingleLocation(Location.ToLocation());
    }

    public bool HasSchDataModel() => SchData is not null;
}
