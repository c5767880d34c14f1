/*
 * Presents a harness twist as an AnnotationObject. Each read of the inferred flag or of the body
 * and designator coordinates is passed to the wrapped twist, and nothing is cached.
 */
namespace Melnotro.Sch.Annotation.LogicalAnnotation.Adapters;

internal class HarnessTwistAnnotationObject : AnnotationObject
{
    private readonly RT_Workspace.ITwist dmHarnessTwist;

    /// <summary>
    /// The explicit cast throws InvalidCastException at construction if the twist does not
    /// implement IDDMAnnotationObject.
    /// </summary>
    public HarnessTwistAnnotationObject(RT_Workspace.ITwist dmHarnessTwist) : base((RT_Workspace.IDDMAnnotationObject)dmHarnessTwist)
    {
        this.dmHarnessTwist = dmHarnessTwist;
    }

    /// <summary>
    /// Evaluated on every access, so it reflects the twist's current state.
    /// </summary>
    public override bool IsInferredObject => dmHarnessTwist.DM_IsInferredObject();

    public override int LocationX => dmHarnessTwist.DM_LocationX();

    public override int LocationY => dmHarnessTwist.DM_LocationY();

    public override int DesignatorLocationX => dmHarnessTwist.DM_DesignatorLocationX();

    public override int DesignatorLocationY => dmHarnessTwist.DM_DesignatorLocationY();
}
