/*
 * Presents a harness shield as an AnnotationObject. Each read of the inferred flag or of the body
 * and designator coordinates is passed to the wrapped shield, and nothing is cached.
 */
namespace Melnotro.Sch.Annotation.LogicalAnnotation.Adapters;

internal class HarnessShieldAnnotationObject : AnnotationObject
{
    private readonly RT_Workspace.IShield dmHarnessShield;

    /// <summary>
    /// The explicit cast throws InvalidCastException at construction if the shield does not also
    /// implement IDDMAnnotationObject.
    /// </summary>
    public HarnessShieldAnnotationObject(RT_Workspace.IShield dmHarnessShield) : base((RT_Workspace.IDDMAnnotationObject)dmHarnessShield)
    {
        this.dmHarnessShield = dmHarnessShield;
    }

    /// <summary>
    /// Evaluated on every access, so it reflects the shield's current state.
    /// </summary>
    public override bool IsInferredObject => dmHarnessShield.DM_IsInferredObject();

    public override int LocationX => dmHarnessShield.DM_LocationX();

    public override int LocationY => dmHarnessShield.DM_LocationY();

    public override int DesignatorLocationX => dmHarnessShield.DM_DesignatorLocationX();

    public override int DesignatorLocationY => dmHarnessShield.DM_DesignatorLocationY();
}
