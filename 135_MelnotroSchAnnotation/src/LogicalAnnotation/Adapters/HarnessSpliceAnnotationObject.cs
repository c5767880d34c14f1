/*
 * Presents a harness splice as an AnnotationObject. Each read of the inferred flag or of the body
 * and designator coordinates is passed to the wrapped splice, and nothing is cached.
 */
namespace Melnotro.Sch.Annotation.LogicalAnnotation.Adapters;

internal class HarnessSpliceAnnotationObject : AnnotationObject
{
    private readonly RT_Workspace.ISplice dmHarnessSplice;

    /// <summary>
    /// The explicit cast throws InvalidCastException at construction if the splice does not also
    /// implement IDDMAnnotationObject.
    /// </summary>
    public HarnessSpliceAnnotationObject(RT_Workspace.ISplice dmHarnessSplice) : base((RT_Workspace.IDDMAnnotationObject)dmHarnessSplice)
    {
        this.dmHarnessSplice = dmHarnessSplice;
    }

    /// <summary>
    /// Evaluated on every access, so it reflects the splice's current state.
    /// </summary>
    public override bool IsInferredObject => dmHarnessSplice.DM_IsInferredObject();

    public override int LocationX => dmHarnessSplice.DM_LocationX();

    public override int LocationY => dmHarnessSplice.DM_LocationY();

    public override int DesignatorLocationX => dmHarnessSplice.DM_DesignatorLocationX();

    public override int DesignatorLocationY => dmHarnessSplice.DM_DesignatorLocationY();
}
