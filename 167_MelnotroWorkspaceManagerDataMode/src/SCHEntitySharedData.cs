/*
 * Holds the six values a schematic entity exposes, as a reference-counted block that entities
 * share. AssignFrom copies every one of them from another block.
 */
using Rt_Schematic;
using Basic;

namespace Melnotro.WorkspaceManager.DataModel;

internal class SCHEntitySharedData : SharedData
{
    public string Handle { get; set; }

    public TObjectId ObjectId { get; set; }

    public string IdentifierString { get; set; }

    public TCoordRect BoundingRectangle { get; set; }

    public uint Color { get; set; }

    public bool CompilationMasked { get; set; }

    public override void AssignFrom(SharedData source)
    {
        // The cast throws unless the source is schematic entity data, so both blocks must come
        // from compatible CreateSharedData calls.
        SCHEntitySharedData sourceSchEntitySharedData = (SCHEntitySharedData)source;
        base.AssignFrom(source);
        Handle = sourceSchEntitySharedData.Handle;
        BoundingRectangle = sourceSchEntitySharedData.BoundingRectangle;
        ObjectId = sourceSchEntitySharedData.ObjectId;
        Color = sourceSchEntitySharedData.Color;
        CompilationMasked = sourceSchEntitySharedData.CompilationMasked;
        IdentifierString = sourceSchEntitySharedData.IdentifierString;
    }

}
