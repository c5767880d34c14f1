/*
 * Schematic block drawn as a rectangle from Location to Corner, with its parameters as field
 * objects and its reuse block identifiers. Rotate and Mirror transform the base location and
 * Corner, then UpdateLocation reorders the coordinates so Location holds the smaller X and Y and
 * Corner the larger. SetSchData also takes the orientation from the typed schematic data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Rt_Schematic;

namespace Melnotro.Sch.Core.Design;

public class SchematicBlock : SchematicObject, IParameterContainer, IFieldObjectsContainer, IReuseBlockImplementation, IHasDesignator
{
    /// <summary>
    /// Typed view of the base schematic data, null when it does not implement
    /// ISchDataSchematicBlock.
    /// </summary>
    public new ISchDataSchematicBlock SchData => base.SchData as ISchDataSchematicBlock;

    public Point Corner { get; set; }

    public string Designator { get; }

    public string Description { get; }

    public IReadOnlyList<Parameter> Parameters { get; }

    public IReadOnlyList<Layer2Id> ReuseBlockObjects {get;}

    public string BlockName { get; }

    public string BlockVaultGuid { get; }
    
    public string BlockItemGuid { get; }

    public string BlockItemRevisionGuid { get; }

    public string BlockItemRevisionHrid { get; }

    public string SelectedPcbVaultGuid { get; }

    public string SelectedPcbItemGuid { get; }

    public string SelectedPcbItemRevisionGuid { get; }
    public ReuseBlockData ReuseBlockData { get; }
    public IReadOnlyDictionary<string, string> PowerObjectsNameMappings { get; }
    
    public bool IsDissolved => false;

    public SchematicBlock(
        Layer2Id id,
        string designator,
        Point corner,
        string description,
        string blockName,
        string blockVaultGuid,
        string blockItemGuid,
        string blockItemRevisionGuid,
        string blockItemRevisionHrid,
        string selectedPcbVaultGuid,
        string selectedPcbItemGuid,
        string selectedPcbItemRevisionGuid,
        IReadOnlyList<Parameter> parameters,
        IReadOnlyList<Layer2Id> reuseBlockObjects,
        ReuseBlockData reuseBlockData,
        IReadOnlyDictionary<string, string> powerObjectsNameMappings)
        : base(id)
    {
        Corner = corner;
        Designator = designator;
        Description = description;
        BlockName = blockName;
        BlockVaultGuid = blockVaultGuid;
        BlockItemGuid = blockItemGuid;
        BlockItemRevisionGuid = blockItemRevisionGuid;
        BlockItemRevisionHrid = blockItemRevisionHrid;
        SelectedPcbVaultGuid = selectedPcbVaultGuid;
        SelectedPcbItemGuid = selectedPcbItemGuid;
        SelectedPcbItemRevisionGuid = selectedPcbItemRevisionGuid;
        Parameters = parameters;
        ReuseBlockObjects = reuseBlockObjects;
        ReuseBlockData = reuseBlockData;
        PowerObjectsNameMappings = powerObjectsNameMappings;
    }

    public SchematicBlock(SchematicBlock schematicBlock)
        : base(schematicBlock)
    {
        Corner = schematicBlock.Corner;
        Designator = schematicBlock.Designator;
        Description = schematicBlock.Description;
        BlockName = schematicBlock.BlockName;
        BlockVaultGuid = schematicBlock.BlockVaultGuid;
        BlockItemGuid = schematicBlock.BlockItemGuid;
        BlockItemRevisionGuid = schematicBlock.BlockItemRevisionGuid;
        BlockItemRevisionHrid = schematicBlock.BlockItemRevisionHrid;
        SelectedPcbVaultGuid = schematicBlock.SelectedPcbVaultGuid;
        SelectedPcbItemGuid = schematicBlock.SelectedPcbItemGuid;
        SelectedPcbItemRevisionGuid = schematicBlock.SelectedPcbItemRevisionGuid;
        // ToList gives the copy its own lists, but the Parameter objects in them are the same
        // instances as in the source.
        Parameters = schematicBlock.Parameters.ToList();
        ReuseBlockObjects = schematicBlock.ReuseBlockObjects.ToList();
        // ReuseBlockData and the name mappings are shared with the source.
        ReuseBlockData = schematicBlock.ReuseBlockData;
        PowerObjectsNameMappings = schematicBlock.PowerObjectsNameMappings;
    }

    public override void SetSchData(ISchDataGraphicalObject schData)
    {
        base.SetSchData(schData);
        // Orientation is taken only when the new data is of the block type; otherwise this method
        // leaves it unchanged.
        if (SchData != null)
        {
            Orientation = SchData.Orientation;
        }
    }

    public override void Accept(IObjectVisitor visitor)
    {
        (visitor as ISchObjectVisitor)?.Visit(this);
    }

    /// <summary>
    /// Returns the parameter list itself, or null when Parameters is null.
    /// </summary>
    public IEnumerable<ICanvasObject> GetFieldObjects()
    {
        return Parameters;
    }

    public ICanvasObject GetFieldObject(Layer2Id id)
    {
        // Returns null when Parameters is null or no parameter has that id.
        return Parameters?.FirstOrDefault(p => p.Id == id);
    }

    public override void Rotate(Point centerPoint, TRotationBy90 rotation)
    {
        // The base call moves Location first, then Corner is rotated about the same center, so
        // both points are transformed before they are reordered.
        base.Rotate(centerPoint, rotation);
        Corner = CommandUtils.RotatePoint(centerPoint, rotation, Corner);
        UpdateLocation();
    }

    public override void Mirror(Point axis)
    {
        base.Mirror(axis);
        Corner = CommandUtils.MirrorCoords(axis, Corner);
        UpdateLocation();
    }

    /// <summary>
    /// Example: after a turn, Location (10,40) and Corner (30,20) become Location (10,20) and
    /// Corner (30,40). Without this step Location could hold a larger X or Y than Corner.
    /// </summary>
    private void UpdateLocation()
    {
        int locationX = Math.Min(Location.X, Corner.X);
        int cornerX = Math.Max(Location.X, Corner.X);
        int locationY = Math.Min(Location.Y, Corner.Y);
        int cornerY = Math.Max(Location.Y, Corner.Y);
        Location = new Point(locationX, locationY);
        Corner = new Point(cornerX, cornerY);
    }
}
