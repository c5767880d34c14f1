/*
 * Adapts a harness connection point to the annotation base type: designator and lock state come
 * from the base through the cast in the constructor, while the inferred flag and position are read
 * from the point itself on each access.
 */
using RT_Workspace;

namespace Melnotro.Sch.Annotation.LogicalAnnotation.Adapters;

/// <summary>
/// Harness Connection point annotation object
/// </summary>
internal class HarnessConnectionPointAnnotationObject : AnnotationObject
{
    private readonly IConnectionPoint dmHarnessConnectionPoint;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="dmHarnessConnectionPoint"> Dispatch dependent model harness connection point object</param>
    public HarnessConnectionPointAnnotationObject(IConnectionPoint dmHarnessConnectionPoint)
        : base((IDDMAnnotationObject)dmHarnessConnectionPoint)
    {
        this.dmHarnessConnectionPoint = dmHarnessConnectionPoint;
    }

    /// <inheritdoc />
    public override bool IsInferredObject
    {
        get { return this.dmHarnessConnectionPoint.DM_IsInferredObject(); }
    }

    /// <inheritdoc />
    public override int LocationX
    {
        get { return this.dmHarnessConnectionPoint.DM_LocationX(); }
    }

    /// <inheritdoc />
    public override int LocationY
    {
        get { return this.dmHarnessConnectionPoint.DM_LocationY(); }
    }

    /// <inheritdoc />
    public override int DesignatorLocationX
    {
        // No designator position is read; it mirrors the point's own location, so a point at (100,
        // 200) reports its designator at (100, 200).
        get { return this.LocationX; }
    }

    /// <inheritdoc />
    public override int DesignatorLocationY
    {
        get { return this.LocationY; }
    }
}
