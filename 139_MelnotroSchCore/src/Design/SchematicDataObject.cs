/*
 * Moves, mirrors and rotations are applied to a working copy of the data-model graphical object,
 * not to the object that owns SchData, and are written back only when ApplyChangesToSchData is
 * called. GetObjectCopy creates the copy on first use by replicating the owner of SchData, and
 * SetSchData throws it away. After every change, Location is read again: from the copy's data
 * object when a copy exists, otherwise from SchData. SchData must be set before any transform or
 * snapping call, because GetObjectCopy casts it and dereferences its owner.
 */
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.DataModel.EngineObjects.Utils.HotSpot;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.Core.Design;

public abstract class SchematicDataObject : SchematicObject
{
    private IGraphicalObject? graphicalObject;

    protected SchematicDataObject(Layer2Id id)
        : base(id)
    {
    }

    protected SchematicDataObject(SchematicDataObject schematicDataObject)
        : base(schematicDataObject)
    {
        // The graphicalObject field starts as null in a copy. Location therefore comes from the
        // SchData inherited through the base copy constructor.
        UpdateLocation();
    }

    public override void SetSchData(ISchDataGraphicalObject schData)
    {
        base.SetSchData(schData);

        // Dropping the cached copy makes the next transform start from the new data instead of
        // from edits made against the previous SchData.
        graphicalObject = null;
        UpdateLocation();
    }

    protected IGraphicalObject GetObjectCopy()
    {
        if (graphicalObject is null)
        {
            var dataObject = ((RT_SchDataModel.ISchDataObject)SchData!).GetOwner() as IGraphicalObject;
            graphicalObject = dataObject!.I_Replicate_SetOriginal() as IGraphicalObject;
        }

        return graphicalObject!;
    }

    public override void MoveBy(int dx, int dy)
    {
        var objectCopy = GetObjectCopy();
        objectCopy.MoveByXY(dx, dy);
        UpdateLocation();
    }

    public override void Mirror(Point axis)
    {
        var objectCopy = GetObjectCopy();
        objectCopy.Mirror(axis.ToLocation());
        UpdateLocation();
    }

    public override void Rotate(Point centerPoint, TRotationBy90 rotation)
    {
        var objectCopy = GetObjectCopy();
        objectCopy.RotateBy90(centerPoint.ToLocation(), rotation);
        UpdateLocation();
    }

    protected override void GetSnappingPoints(IHotSpotArray array)
    {
        var objectCopy = GetObjectCopy();
        array.AddObjectHotSpots(objectCopy);

        // The non-electrical hot-spot helper is used only when the object added no hot spots of
        // its own, so such objects still have points to snap to.
        if (array.GetState_Count() == 0)
        {
            HotSpotUtils.AddNonElectricalObjectToHotSpotsArray(objectCopy, array);
        }
    }

    public void ApplyChangesToSchData()
    {
        // With no copy, nothing has been transformed since the last SchData was set, so there is
        // nothing to restore.
        if (graphicalObject is null)
        {
            return;
        }

        var dataObject = ((RT_SchDataModel.ISchDataObject)SchData!).GetOwner() as IGraphicalObject;
        dataObject!.I_RestoreFromCopy(graphicalObject);

        UpdateLocation();
    }

    protected void UpdateLocation()
    {
        // The copy's data object is preferred, so Location follows pending edits that have not yet
        // been applied to SchData.
        var schData = (graphicalObject as DataModel.EngineObjects.Interfaces.IDataObjectOwner)?.GetDataObject() as ISchDataGraphicalObject
                      ?? SchData;

        if (schData is not null)
        {
            Location = schData.GetLocation().ToPoint();
        }
    }
}
