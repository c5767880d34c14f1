namespace Melnotro.Har.LayoutDrawing.Design;

using System.Collections.Generic;
using System.Linq;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Har.LayoutDrawing.Design.Interfaces;
using Melnotro.Har.LayoutDrawing.DesignUtils.Interfaces;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Utils;

/// <summary>
/// Encapsulates properties of twist that is embedded into wiring diagram.
/// </summary>
public class HarnessTwistData :
	CoreNonCanvasObject,
	IHarnessTwist,
	IDesignatorOwner,
	IHasWiringDiagramOrigin
{
	/// <summary>
	/// Object containing read-only data of HarnessTwist.
	/// </summary>
	public new ISchDataHarnessTwistData? DataObject => base.DataObject as ISchDataHarnessTwistData;

	/// <inheritdoc/>
	public string Designator { get; }

	/// <inheritdoc/>
	public Layer2Id WiringDiagramOriginId { get; }

	/// <inheritdoc/>
	public IReadOnlyList<Layer2Id> ConnectedWiresIds { get; }

	/// <inheritdoc/>
	public IReadOnlyList<HarnessParameter> Parameters { get; } = null!;

	/// <inheritdoc/>
	public IReadOnlyList<IHarnessParameter> HarnessParameters => this.Parameters;

	/// <inheritdoc/>
	protected override string DebuggerDisplay => $"HarnessTwistData {this.Designator} ({this.Id})";

	/// <summary>
	/// Ctor for read-only properties of Harness Twist Data Object.
	/// </summary>
	public HarnessTwistData(Layer2Id id, ISchDataHarnessTwistData dataObject)
		: base(id, dataObject)
	{
		this.Designator = dataObject.Designator;
		this.WiringDiagramOriginId = dataObject.HasWiringDiagramOrigin()
			? new Layer2Id(dataObject.WiringDiagramOriginUniqueId)
			: Layer2Id.Empty;
		this.ConnectedWiresIds = dataObject.ConnectedWiresUniqueIds.ConvertToConnectedObjectsIds();

		// Parameters are read through the typed DataObject and each is owned by this twist; the
		// null-forgiving operator relies on the constructor argument being an
		// ISchDataHarnessTwistData.
		this.Parameters = this.DataObject!
			.CollectParameters((id1, dataParameter) => new HarnessParameter(id1, dataParameter, this))
			.ToList();
	}

	/// <summary>
	/// Ctor for duplication of HarnessTwistData.
	/// </summary>
	public HarnessTwistData(HarnessTwistData harnessTwistData)
		: base(harnessTwistData)
	{
		// Id lists are shared with the source, as they are read-only.
		this.Designator = harnessTwistData.Designator;
		this.WiringDiagramOriginId = harnessTwistData.WiringDiagramOriginId;
		this.ConnectedWiresIds = harnessTwistData.ConnectedWiresIds;

		// Parameters are copied one by one so that each copy is owned by the new twist rather than
		// the source.
		this.Parameters = harnessTwistData.Parameters
			.Select(parameter => new HarnessParameter(parameter, this))
			.ToList();
	}

	/// <inheritdoc />
	public override void Accept(IObjectVisitor visitor)
	{
		// Pass the object to the visitor only if it implements our visitor interface.
		if (ReferenceEquals(visitor as IHarnessLayoutDrawingNonCanvasObjectsVisitor, null))
		{
			// Visitors that do not implement the layout drawing visitor interface are silently
			// ignored.
			return;
		}
		((IHarnessLayoutDrawingNonCanvasObjectsVisitor)visitor).Visit(this);
	}
}
