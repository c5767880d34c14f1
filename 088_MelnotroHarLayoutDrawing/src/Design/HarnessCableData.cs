/*
 * Holds cable data on a bundle sub-line. It adds a designator, comment, description, component
 * kind, wiring-diagram origin, connected wire ids and parameters to the base sub-line fields.
 * Parameters are owned by this cable and are also exposed as IHarnessParameter through
 * HarnessParameters. Accept dispatches only to layout-drawing non-canvas visitors.
 */
using System.Diagnostics;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Har.Base.Design.Interfaces.HarnessDefinition;
using Melnotro.Har.Base.DesignUtils;
using Melnotro.Har.LayoutDrawing.DesignUtils.Interfaces;
using Melnotro.Har.LayoutDrawing.Design.Interfaces;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Utils;

namespace Melnotro.Har.LayoutDrawing.Design;

[DebuggerDisplay("{DebuggerDisplay,nq}")]
public sealed class HarnessCableData : HarnessBundleSubLineData, IHarnessCable, IHasWiringDiagramOrigin
{
    #region Public properties

    /// <summary>
    /// The as cast gives null if the underlying data object is not cable data.
    /// </summary>
    public ISchDataHarnessCableData DataObject => base.DataObject as ISchDataHarnessCableData;

    public string Designator { get; }

    public string Comment { get; }

    public string Description { get; }

    public Layer2Id WiringDiagramOriginId { get; }

    public IReadOnlyList<Layer2Id> ConnectedWiresIds { get; }

    public IReadOnlyList<HarnessParameter> Parameters { get; }

    public RT_Workspace.TComponentKind ComponentKind { get; }

    public IReadOnlyList<IHarnessParameter> HarnessParameters => Parameters;

    #endregion

    protected override string DebuggerDisplay => $"{nameof(HarnessCableData)} {Designator} ({Id})";

    #region Constructors

    public HarnessCableData(Layer2Id id, ISchDataHarnessCableData dataObject) : base(id, dataObject)
    {
        Designator = dataObject.Designator;
        Comment = dataObject.Comment;
        Description = dataObject.Description;
        ComponentKind = dataObject.GetComponentKind();

        // Empty when the data object reports no wiring-diagram origin.
        WiringDiagramOriginId = dataObject.HasWiringDiagramOrigin() ?
            new Layer2Id(dataObject.WiringDiagramOriginUniqueId) : Layer2Id.Empty;

        ConnectedWiresIds = Layer2Utils.ConvertToConnectedObjectsIds(dataObject.ConnectedWiresUniqueIds);

        // Parameters are gathered through the typed DataObject property, with this cable as their
        // owner.
        Parameters = Layer1Utils.CollectParameters(DataObject,
            (id1, dataParameter) => new HarnessParameter(id1, dataParameter, this)).ToList();
    }

    /// <summary>
    /// This constructor is used by the cloning routine.
    /// </summary>
    public HarnessCableData(HarnessCableData harnessCableData) : base(harnessCableData)
    {
        Designator = harnessCableData.Designator;
        Comment = harnessCableData.Comment;
        Description = harnessCableData.Description;
        ComponentKind = harnessCableData.ComponentKind;
        WiringDiagramOriginId = harnessCableData.WiringDiagramOriginId;
        // The wire-id list object is shared with the source instance.
        ConnectedWiresIds = harnessCableData.ConnectedWiresIds;

        // Parameters are rebuilt so that each one is owned by the clone.
        Parameters = harnessCableData.Parameters.Select(parameter =>
            new HarnessParameter(parameter, this)).ToList();
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Uses the non-canvas visitor interface; any other visitor is ignored.
    /// </summary>
    public override void Accept(IObjectVisitor visitor)
    {
        if (visitor is IHarnessLayoutDrawingNonCanvasObjectsVisitor layoutDrawingObjectsVisitor)
        {
            layoutDrawingObjectsVisitor.Visit(this);
        }
    }

    #endregion
}
