using RT_Workspace;

namespace Melnotro.Sch.Annotation.LogicalAnnotation.Adapters;

/// <summary>
/// Harness No connect annotation object
/// </summary>
internal class HarnessNoConnectAnnotationObject : AnnotationObject
{
    private readonly INoConnect dmHarnessNoConnect;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="dmHarnessNoConnect"> Dispatch dependent model harness no connect object</param>
    public HarnessNoConnectAnnotationObject(INoConnect dmHarnessNoConnect)
        : base((IDDMAnnotationObject)dmHarnessNoConnect)
    {
        this.dmHarnessNoConnect = dmHarnessNoConnect;
    }

    /// <inheritdoc />
    public override bool IsInferredObject
    {
        get { return this.dmHarnessNoConnect.DM_IsInferredObject(); }
    }

    /// <inheritdoc />
    public override int LocationX
    {
        get { return this.dmHarnessNoConnect.DM_LocationX(); }
    }

    /// <inheritdoc />
    public override int LocationY
    {
        get { return this.dmHarnessNoConnect.DM_LocationY(); }
    }

    /// <inheritdoc />
    public override int DesignatorLocationX
    {
        get { return this.LocationX; }
    }

    /// <inheritdoc />
    public override int DesignatorLocationY
    {
        get { return this.LocationY; }
    }
}
