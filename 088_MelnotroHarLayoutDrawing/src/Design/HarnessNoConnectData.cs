/*
 * Non-canvas record of a harness no-connect, taking its designator, wiring diagram origin,
 * connected wire ids and parameters from the data object at construction. The clone constructor
 * copies these and rebuilds the parameters for the new instance. Accept routes the object only to
 * the non-canvas visitor interface; any other visitor is ignored.
 */
using System.Diagnostics;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Har.LayoutDrawing.DesignUtils.Interfaces;
using Melnotro.Har.LayoutDrawing.Design.Interfaces;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Utils;
using System.Linq;
using System.Collections.Generic;
using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Har.LayoutDrawing.Design
{
	public class HarnessNoConnectData : CoreNonCanvasObject, IHarnessNoConnect, IHasWiringDiagramOrigin
	{
		public ISchDataHarnessNoConnectData DataObject => base.DataObject as ISchDataHarnessNoConnectData;

		public string Designator { get; }

		public Layer2Id WiringDiagramOriginId { get; }

		public IReadOnlyList<Layer2Id> ConnectedWiresIds { get; }

		public IReadOnlyList<HarnessParameter> Parameters { get; }

		/// <summary>
		/// Exposes the same list through the interface element type; IReadOnlyList covariance
		/// allows this without copying.
		/// </summary>
		public IReadOnlyList<IHarnessParameter> HarnessParameters => Parameters;

		protected override string DebuggerDisplay => $"HarnessNoConnectData ({Id})";

		public HarnessNoConnectData(Layer2Id id, ISchDataHarnessNoConnectData dataObject) : base(id, dataObject)
		{
			Designator = dataObject.Designator;
			// A no-connect with no wiring diagram origin maps to Layer2Id.Empty.
			WiringDiagramOriginId = dataObject.HasWiringDiagramOrigin() ? new Layer2Id(dataObject.WiringDiagramOriginUniqueId) : Layer2Id.Empty;
			ConnectedWiresIds = Layer2Utils.ConvertToConnectedObjectsIds(dataObject.ConnectedWiresUniqueIds);
			// Uses the typed DataObject property, which re-casts the base data object, and builds
			// each parameter with this object as owner.
			Parameters = DataObject.CollectParameters((id1, dataParameter) => new HarnessParameter(id1, dataParameter, this)).ToList();
		}

		public HarnessNoConnectData(HarnessNoConnectData harnessNoConnectData) : base(harnessNoConnectData)
		{
			Designator = harnessNoConnectData.Designator;
			WiringDiagramOriginId = harnessNoConnectData.WiringDiagramOriginId;
			// The wire id list is shared with the source, while parameters are recreated so each
			// copy owns its own.
			ConnectedWiresIds = harnessNoConnectData.ConnectedWiresIds;
			Parameters = harnessNoConnectData.Parameters.Select(parameter => new HarnessParameter(parameter, this)).ToList();
		}

		public override void Accept(IObjectVisitor visitor)
		{
			(visitor as IHarnessLayoutDrawingNonCanvasObjectsVisitor)?.Visit(this);
		}
	}
}
