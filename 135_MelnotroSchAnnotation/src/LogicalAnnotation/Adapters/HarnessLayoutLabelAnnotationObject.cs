/*
 * Adapts a harness layout label to the annotation base type. Designator, lock state and part id
 * pass through the base, which holds the same label through the cast in the constructor, while the
 * inferred flag, the label's own position and its designator position are each read from the label
 * on every access.
 */
using RT_Workspace;

namespace Melnotro.Sch.Annotation.LogicalAnnotation.Adapters;

/// <summary>
/// Harness Layout label annotation object
/// </summary>
internal class HarnessLayoutLabelAnnotationObject : AnnotationObject
{
    private readonly ILayoutLabel dmHarnessLayoutLabel;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="dmHarnessLayoutLabel"> Dispatch dependent model harness layout object</param>
    public HarnessLayoutLabelAnnotationObject(ILayoutLabel dmHarnessLayoutLabel)
        : base((IDDMAnnotationObject)dmHarnessLayoutLabel)
    {
        this.dmHarnessLayoutLabel = dmHarnessLayoutLabel;
    }

    /// <inheritdoc />
    public override bool IsInferredObject
    {
        get { return this.dmHarnessLayoutLabel.DM_IsInferredObject(); }
    }

    /// <inheritdoc />
    public override int LocationX
    {
        get { return this.dmHarnessLayoutLabel.DM_LocationX(); }
    }

    /// <inheritdoc />
    public override int LocationY
    {
        get { return this.dmHarnessLayoutLabel.DM_LocationY(); }
    }

    /// <inheritdoc />
    public override int DesignatorLocationX
    {
        // Unlike connection points, the designator position is read on its own and may differ from
        // LocationX.
        get { return this.dmHarnessLayoutLabel.DM_DesignatorLocationX(); }
    }

    /// <inheritdoc />
    public override int DesignatorLocationY
    {
        get { return this.dmHarnessLayoutLabel.DM_DesignatorLocationY(); }
    }
}
