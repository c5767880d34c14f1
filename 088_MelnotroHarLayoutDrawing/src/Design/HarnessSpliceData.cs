namespace Melnotro.Har.LayoutDrawing.Design;

using System.Collections.Generic;
using System.Linq;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Har.LayoutDrawing.Design.Interfaces;
using Melnotro.Har.LayoutDrawing.DesignUtils;
using Melnotro.Har.LayoutDrawing.DesignUtils.Interfaces;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Utils;
using Rt_Schematic;

/// <summary>
/// Encapsulates properties of splice that is embedded into wiring diagram.
/// </summary>
public class HarnessSpliceData :
	CoreNonCanvasObject,
	IHarnessSplice,
	IDesignatorOwner,
	IHasWiringDiagramOrigin,
	IHarnessAssociatedPartsOwner
{
	/// <summary>
	/// Object containing read-only data of HarnessSplice.
	/// </summary>
	public new ISchDataHarnessSpliceData? DataObject => base.DataObject as ISchDataHarnessSpliceData;

	/// <inheritdoc/>
	public string Designator { get; }

	/// <inheritdoc/>
	public THarnessSpliceStyle Style { get; }

	/// <inheritdoc/>
	public Layer2Id WiringDiagramOriginId { get; }

	/// <inheritdoc/>
	public IReadOnlyList<Layer2Id> ConnectedWiresIds { get; }

	/// <inheritdoc cref="IHarnessAssociatedPartsOwner" />
	public IReadOnlyList<HarnessLayoutAssociatedPart> AssociatedParts { get; } = null!;

	/// <inheritdoc/>
	public IReadOnlyList<IHarnessAssociatedPart> HarnessAssociatedParts => this.AssociatedParts;

	/// <inheritdoc/>
	protected override string DebuggerDisplay => $"HarnessSpliceData {this.Style} ({this.Id})";

	/// <summary>
	/// Ctor for read-only property of Harness Splice Data Object.
	/// </summary>
	public HarnessSpliceData(Layer2Id id, ISchDataHarnessSpliceData dataObject, THarnessSpliceStyle style)
		: base(id, dataObject)
	{
		// The designator is set before associated parts are built, because each part's designator
		// is derived from it.
		this.Designator = dataObject.Designator;
		this.Style = style;

		// Without a wiring diagram origin the id is Layer2Id.Empty rather than an id built from
		// the data object.
		this.WiringDiagramOriginId = dataObject.HasWiringDiagramOrigin()
			? new Layer2Id(dataObject.WiringDiagramOriginUniqueId)
			: Layer2Id.Empty;

		this.ConnectedWiresIds = dataObject.ConnectedWiresUniqueIds.ConvertToConnectedObjectsIds();

		// Each associated part gets the designator "<Designator>_Associated<n>" with n starting at
		// 1, so a splice "SP3" with two parts yields "SP3_Associated1" and "SP3_Associated2".
		// Parts are owned by this splice.
		this.AssociatedParts = dataObject.AssociatedParts
			.Select((item, index) => new HarnessLayoutAssociatedPart(
				new Layer2Id(item.GetUniqueId()), this, item, $"{this.Designator}_Associated{index + 1}"))
			.ToList();
	}

	/// <summary>
	/// Ctor for duplication of HarnessSpliceData.
	/// </summary>
	public HarnessSpliceData(HarnessSpliceData harnessSpliceData)
		: base(harnessSpliceData)
	{
		this.Designator = harnessSpliceData.Designator;
		this.Style = harnessSpliceData.Style;
		this.WiringDiagramOriginId = harnessSpliceData.WiringDiagramOriginId;
		this.ConnectedWiresIds = harnessSpliceData.ConnectedWiresIds;
		// The duplicate rebuilds its associated parts from the source data object, so that the
		// parts are owned by the duplicate.
		this.AssociatedParts = harnessSpliceData.DataObject!.AssociatedParts
			.Select((item, index) => new HarnessLayoutAssociatedPart(
				new Layer2Id(item.GetUniqueId()), this, item, $"{this.Designator}_Associated{index + 1}"))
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

	/// <inheritdoc />
	public IHarnessComponent CreateComponent(ISchDataHarnessComponent dataComponent, string designator)
	{
		// Components created here always start with no pins.
		return HarnessLayoutComponentUtils.CreateAssociatedPart(dataComponent, designator);
	}
}
