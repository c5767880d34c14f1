/*
 * Non-canvas record of a harness shield that snapshots its designator, comment, wiring diagram
 * origin, connected wires, vault and library identifiers, component kind and parameters from the
 * shield data object. Unlike the layout label, it stores the strings exactly as the data object
 * returns them, with no empty-string fallback. HarnessShieldWithConnectionData derives from it, so
 * these fields are filled before the derived constructor body runs.
 */
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Har.LayoutDrawing.DesignUtils.Interfaces;
using Melnotro.Har.LayoutDrawing.Design.Interfaces;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Utils;
using RT_Workspace;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Melnotro.Har.LayoutDrawing.Design
{
	public class HarnessShieldData : CoreNonCanvasObject, IHarnessShield, IHasWiringDiagramOrigin
	{
		public ISchDataHarnessShieldData DataObject => base.DataObject as ISchDataHarnessShieldData;

		public string Designator { get; }

		public string Comment { get; }

		public Layer2Id WiringDiagramOriginId { get; }

		public IReadOnlyList<Layer2Id> ConnectedWiresIds { get; }

		public string DesignItemId { get; }

		public string VaultGUID { get; }

		public string ItemGUID { get; }

		public string RevisionGUID { get; }

		public string SourceLibraryName { get; }

		public TComponentKind ComponentKind { get; }

		public IReadOnlyList<HarnessParameter> Parameters { get; }

		/// <summary>
		/// Interface-typed alias of Parameters: it is the same list instance, not a copy.
		/// </summary>
		public IReadOnlyList<IHarnessParameter> HarnessParameters => Parameters;

		protected override string DebuggerDisplay => $"HarnessShieldData {Designator} ({Id})";

		public HarnessShieldData(Layer2Id id, ISchDataHarnessShieldData dataObject) : base(id, dataObject)
		{
			Designator = dataObject.Designator;
			Comment = dataObject.Comment;
			// Layer2Id.Empty marks a shield with no wiring diagram origin.
			WiringDiagramOriginId = dataObject.HasWiringDiagramOrigin() ? new Layer2Id(dataObject.WiringDiagramOriginUniqueId) : Layer2Id.Empty;
			ConnectedWiresIds = Layer2Utils.ConvertToConnectedObjectsIds(dataObject.ConnectedWiresUniqueIds);
			DesignItemId = DataObject.DesignItemId;
			VaultGUID = DataObject.VaultGUID;
			ItemGUID = DataObject.ItemGUID;
			RevisionGUID = DataObject.RevisionGUID;
			SourceLibraryName = DataObject.SourceLibraryName;
			ComponentKind = DataObject.GetComponentKind();
			// Parameter wrappers take this shield as owner, and ToList fixes them at construction.
			Parameters = DataObject.CollectParameters((id1, dataParameter) => new HarnessParameter(id1, dataParameter, this)).ToList();
		}

		/// <summary>
		/// Clone constructor: every field is copied by value or by reference except Parameters,
		/// which are rebuilt against the new shield.
		/// </summary>
		public HarnessShieldData(HarnessShieldData harnessShieldData) : base(harnessShieldData)
		{
			Designator = harnessShieldData.Designator;
			Comment = harnessShieldData.Comment;
			WiringDiagramOriginId = harnessShieldData.WiringDiagramOriginId;
			ConnectedWiresIds = harnessShieldData.ConnectedWiresIds;
			DesignItemId = harnessShieldData.DesignItemId;
			VaultGUID = harnessShieldData.VaultGUID;
			ItemGUID = harnessShieldData.ItemGUID;
			RevisionGUID = harnessShieldData.RevisionGUID;
			SourceLibraryName = harnessShieldData.SourceLibraryName;
			ComponentKind = harnessShieldData.ComponentKind;
			Parameters = harnessShieldData.Parameters.Select(parameter => new HarnessParameter(parameter, this)).ToList();

		}

		/// <summary>
		/// Only non-canvas visitors receive the shield; other visitor kinds ignore it.
		/// </summary>
		public override void Accept(IObjectVisitor visitor)
		{
			(visitor as IHarnessLayoutDrawingNonCanvasObjectsVisitor)?.Visit(this);
		}
	}
}
