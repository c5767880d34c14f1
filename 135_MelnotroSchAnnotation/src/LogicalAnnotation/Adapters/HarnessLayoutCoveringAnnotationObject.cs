/*
 * Adapts a harness layout covering to the annotation base type, with designator and lock state
 * reached through the base and the inferred flag read from the covering. All four position
 * properties read the covering's designator location, so the object is placed where its designator
 * is.
 */
using RT_Workspace;

namespace Melnotro.Sch.Annotation.LogicalAnnotation.Adapters;

/// <summary>
/// Harness Layout covering annotation object
/// </summary>
internal class HarnessLayoutCoveringAnnotationObject : AnnotationObject
{
    private readonly ILayoutCovering dmLayoutCovering;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="dmLayoutCovering"> Dispatch dependent model harness layout covering object</param>
    public HarnessLayoutCoveringAnnotationObject(ILayoutCovering dmLayoutCovering)
        : base((IDDMAnnotationObject)dmLayoutCovering)
    {
        this.dmLayoutCovering = dmLayoutCovering;
    }

    /// <inheritdoc />
    public override bool IsInferredObject
    {
        get { return this.dmLayoutCovering.DM_IsInferredObject(); }
    }

    /// <inheritdoc />
    public override int LocationX
    {
        // Object position is the designator position; e.g. a designator at (50, 80) makes
        // LocationX 50 and LocationY 80.
        get { return this.dmLayoutCovering.DM_DesignatorLocationX(); }
    }

    /// <inheritdoc />
    public override int LocationY
    {
        get { return this.dmLayoutCovering.DM_DesignatorLocationY(); }
    }

    /// <inheritdoc />
    public override int DesignatorLocationX
    {
        get { return this.dmLayoutCovering.DM_DesignatorLocationX(); }
    }

    /// <inheritdoc />
    public override int DesignatorLocationY
    {
        get { return this.dmLayoutCovering.DM_DesignatorLocationY(); }
    }
}
