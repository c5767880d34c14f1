/*
 * Presents a harness wire, held as a net, as an AnnotationObject. Each read of the inferred flag
 * or of the body and designator coordinates is passed to the wrapped net.
 */
namespace Melnotro.Sch.Annotation.LogicalAnnotation.Adapters;

internal class HarnessWireAnnotationObject : AnnotationObject
{
    private readonly RT_Workspace.INet dmHarnessWire;

    /// <summary>
    /// The explicit cast throws InvalidCastException if the net does not implement
    /// IDDMAnnotationObject.
    /// </summary>
    public HarnessWireAnnotationObject(RT_Workspace.INet dmHarnessWire) : base((RT_Workspace.IDDMAnnotationObject)dmHarnessWire)
    {
        this.dmHarnessWire = dmHarnessWire;
    }

    /// <summary>
    /// Evaluated on every access, with no caching.
    /// </summary>
    public override bool IsInferredObject => dmHarnessWire.DM_IsInferredObject();

    public override int LocationX => dmHarnessWire.DM_LocationX();

    public override int LocationY => dmHarnessWire.DM_LocationY();

    public override int DesignatorLocationX => dmHarnessWire.DM_DesignatorLocationX();

    public override int DesignatorLocationY => dmHarnessWire.DM_DesignatorLocationY();
}
