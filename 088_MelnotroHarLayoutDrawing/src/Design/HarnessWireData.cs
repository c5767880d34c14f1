/*
 * Builds a snapshot of a harness wire from its schematic data object: name, comment, description,
 * length settings, color, the objects at both ends, the ids of connected shields, twists, cables
 * and inline splices, component kind and parameters. The first constructor reads these from the
 * data object. The second duplicates an existing wire: it takes its values over and rebuilds the
 * parameters so the copy owns them. Accept hands the wire only to visitors that implement the
 * layout drawing non-canvas visitor interface.
 */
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
using Rt_Schematic;
using RT_Workspace;

/// <summary>
/// Encapsulates properties of wire that is embedded into wiring diagram.
/// </summary>
public sealed class HarnessWireData :
	HarnessBundleSubLineData,
	IHarnessWire,
	IHarnessVaultItem,
	IDesignatorOwner,
	IHasWiringDiagramOrigin
{
	/// <summary>
	/// Object containing read-only data of HarnessWire.
	/// </summary>
	public new ISchDataHarnessWireData? DataObject => base.DataObject as ISchDataHarnessWireData;

	/// <inheritdoc/>
	public Layer2Id WiringDiagramOriginId { get; }

	/// <inheritdoc/>
	public string Name { get; }

	/// <inheritdoc/>
	public string Designator => this.Name;

	/// <inheritdoc/>
	public string Comment { get; }

	/// <inheritdoc/>
	public string Description { get; }

	/// <inheritdoc/>
	public THarnessWireLengthType LengthType { get; set; }

	/// <inheritdoc/>
	public long UserLength { get; set; }

	/// <inheritdoc/>
	public long LengthOffset { get; set; }

	/// <inheritdoc/>
	public uint Color { get; }

	/// <inheritdoc/>
	public string ColorName { get; }

	/// <inheritdoc/>
	public TComponentKind ComponentKind { get; }

	/// <inheritdoc/>
	public Layer2Id EndJunction1ConnectedObjectId { get; }

	/// <inheritdoc/>
	public Layer2Id EndJunction2ConnectedObjectId { get; }

	/// <inheritdoc/>
	public IReadOnlyList<Layer2Id> ConnectedShieldsIds { get; }

	/// <inheritdoc/>
	public IReadOnlyList<Layer2Id> ConnectedTwistsIds { get; }

	/// <inheritdoc/>
	public IReadOnlyList<Layer2Id> ConnectedCablesIds { get; }

	/// <inheritdoc/>
	public IReadOnlyList<Layer2Id> ConnectedInlineSplicesIds { get; }

	/// <inheritdoc/>
	public IReadOnlyList<HarnessParameter> Parameters { get; } = null!;

	/// <inheritdoc/>
	public IReadOnlyList<IHarnessParameter> HarnessParameters => this.Parameters;

	/// <inheritdoc/>
	protected override string DebuggerDisplay => $"HarnessWireData \"{this.Name}\" ({this.Id})";

	/// <summary>
	/// Constructor for read-only properties of harness wire.
	/// </summary>
	public HarnessWireData(Layer2Id id, ISchDataHarnessWireData dataObject)
		: base(id, dataObject)
	{
		// A wire with no wiring diagram origin gets Layer2Id.Empty, so callers test against Empty
		// rather than null.
		this.WiringDiagramOriginId = dataObject.HasWiringDiagramOrigin()
			? new Layer2Id(dataObject.WiringDiagramOriginUniqueId)
			: Layer2Id.Empty;

		this.Name = dataObject.Name;
		this.Comment = dataObject.Comment;
		this.Description = dataObject.Description;
		// These three read through the DataObject property, which casts the base's data object
		// back to ISchDataHarnessWireData; since they have setters, they can later diverge from
		// the data object.
		this.LengthType = this.DataObject!.LengthType;
		this.LengthOffset = this.DataObject!.LengthOffset;
		this.UserLength = this.DataObject!.UserLength;
		this.Color = dataObject.Color;
		this.ColorName = dataObject.GetColorName();

		// Each end is resolved on its own, so a wire can have one connected end id and the other
		// Layer2Id.Empty.
		this.EndJunction1ConnectedObjectId = dataObject.IsEndVertex1ConnectedToAnyObject()
			? new Layer2Id(dataObject.EndVertex1ConnectedObjectUniqueId)
			: Layer2Id.Empty;
		this.EndJunction2ConnectedObjectId = dataObject.IsEndVertex2ConnectedToAnyObject()
			? new Layer2Id(dataObject.EndVertex2ConnectedObjectUniqueId)
			: Layer2Id.Empty;

		// Each unique-id collection is turned into a read-only list of Layer2Id by
		// ConvertToConnectedObjectsIds.
		this.ConnectedShieldsIds = dataObject.ConnectedShieldsUniqueIds.ConvertToConnectedObjectsIds();
		this.ConnectedTwistsIds = dataObject.ConnectedTwistsUniqueIds.ConvertToConnectedObjectsIds();
		this.ConnectedCablesIds = dataObject.ConnectedCablesUniqueIds.ConvertToConnectedObjectsIds();
		this.ConnectedInlineSplicesIds = dataObject.ConnectedInlineSplicesUniqueIds.ConvertToConnectedObjectsIds();
		this.ComponentKind = this.DataObject!.GetComponentKind();

		// The factory passes this as owner, so every HarnessParameter refers back to this wire.
		this.Parameters = this.DataObject!
			.CollectParameters((id1, dataParameter) => new HarnessParameter(id1, dataParameter, this))
			.ToList();
	}

	/// <summary>
	/// Ctor for duplication of HarnessWireData.
	/// </summary>
	public HarnessWireData(HarnessWireData harnessWireData)
		: base(harnessWireData)
	{
		// Values and id lists are taken from the source as they are; the id lists are the same
		// instances as the source's.
		this.WiringDiagramOriginId = harnessWireData.WiringDiagramOriginId;
		this.Name = harnessWireData.Name;
		this.Comment = harnessWireData.Comment;
		this.Description = harnessWireData.Description;
		// The source's current length settings are copied, including any change made through the
		// setters after construction, not the data object's values.
		this.LengthType = harnessWireData.LengthType;
		this.LengthOffset = harnessWireData.LengthOffset;
		this.UserLength = harnessWireData.UserLength;
		this.Color = harnessWireData.Color;
		this.ColorName = harnessWireData.ColorName;
		this.EndJunction1ConnectedObjectId = harnessWireData.EndJunction1ConnectedObjectId;
		this.EndJunction2ConnectedObjectId = harnessWireData.EndJunction2ConnectedObjectId;
		this.ConnectedShieldsIds = harnessWireData.ConnectedShieldsIds;
		this.ConnectedTwistsIds = harnessWireData.ConnectedTwistsIds;
		this.ConnectedCablesIds = harnessWireData.ConnectedCablesIds;
		this.ConnectedInlineSplicesIds = harnessWireData.ConnectedInlineSplicesIds;
		this.ComponentKind = harnessWireData.ComponentKind;

		// Parameters are recreated with this copy as owner, so the duplicate's parameters do not
		// point back to the source wire.
		this.Parameters = harnessWireData.Parameters
			.Select(parameter => new HarnessParameter(parameter, this))
			.ToList();
	}

	/// <inheritdoc />
	public override void Accept(IObjectVisitor visitor)
	{
		// Pass the object to the visitor only if it implements our visitor interface.
		if (ReferenceEquals(visitor as IHarnessLayoutDrawingNonCanvasObjectsVisitor, null))
		{
			// A visitor of any other type is ignored without error.
			return;
		}
		((IHarnessLayoutDrawingNonCanvasObjectsVisitor)visitor).Visit(this);
	}
}
