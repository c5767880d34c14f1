/*
 * Adapts a harness cable from the data model to the annotation base type. The constructor hands
 * the same object to the base through a cast to its annotation interface, so designator and lock
 * state come from there, while the inferred flag and both location pairs are read from the cable
 * on every access.
 */
using RT_Workspace;

namespace Melnotro.Sch.Annotation.LogicalAnnotation.Adapters;

/// <summary>
/// Harness cable annotation object
/// </summary>
internal class HarnessCableAnnotationObject : AnnotationObject
{
    /// <summary>
    /// Same object the base holds, typed as a cable so the location calls are available.
    /// </summary>
    private readonly ICable dmHarnessCable;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="dmHarnessCable"> Dispatch dependent model harness cable object</param>
    public HarnessCableAnnotationObject(ICable dmHarnessCable)
        : base((IDDMAnnotationObject)dmHarnessCable)
    {
        this.dmHarnessCable = dmHarnessCable;
    }

    /// <inheritdoc />
    public override bool IsInferredObject
    {
        get { return dmHarnessCable.DM_IsInferredObject(); }
    }

    /// <inheritdoc />
    public override int LocationX
    {
        get { return dmHarnessCable.DM_LocationX(); }
    }

    /// <inheritdoc />
    public override int LocationY
    {
        get { return dmHarnessCable.DM_LocationY(); }
    }

    /// <inheritdoc />
    public override int DesignatorLocationX
    {
        get { return dmHarnessCable.DM_DesignatorLocationX(); }
    }

    /// <inheritdoc />
    public override int DesignatorLocationY
    {
        get { return dmHarnessCable.DM_DesignatorLocationY(); }
    }
}
