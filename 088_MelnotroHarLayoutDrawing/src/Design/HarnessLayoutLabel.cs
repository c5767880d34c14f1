/*
 * Wraps a harness layout label data object as a placeable design object and reads its text,
 * designator, comment, library and vault identifiers and parameters once, at construction. All of
 * these properties are get-only, so they stay fixed even if the data object changes later. A
 * second constructor clones an existing label. Accept hands the label to a layout drawing visitor.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Har.LayoutDrawing.DesignUtils.Interfaces;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Utils;
using RT_Workspace;

namespace Melnotro.Har.LayoutDrawing.Design
{
	public class HarnessLayoutLabel : PlaceableObject, IDesignatorOwner, IHarnessParametrizedVaultItem
	{
		/// <summary>
		/// Live view of the base data object cast to the label interface; it yields null if the
		/// base holds some other type.
		/// </summary>
		public ISchDataHarnessLayoutLabel DataObject => base.DataObject as ISchDataHarnessLayoutLabel;

		public string Text { get; }

		public string Comment { get; }

		public string Designator { get; }

		public Sch.Base.Geometry.Point DesignatorLocation { get; }

		public string DesignItemId { get; }

		public string VaultGUID { get; }

		public string ItemGUID { get; }

		public string RevisionGUID { get; }

		public string SourceLibraryName { get; }

		public string LibReference { get; }

		public HarnessParameter CommentParameter { get; }

		public string ComponentDescription { get; }

		public TComponentKind ComponentKind { get; }

		public IReadOnlyList<HarnessParameter> Parameters { get; }

		public string DatabaseTableName { get; }

		public IReadOnlyList<HarnessImplementation> Implementations { get; }

		protected override string DebuggerDisplay => $"HarnessLabel {Text} (designator: {Designator}) {Location} ({Id})";

		public HarnessLayoutLabel(Layer2Id id, ISchDataHarnessLayoutLabel dataObject) : base(id, dataObject)
		{
			// Every string read from the data object falls back to an empty string, and the clone
			// copies these values, so a label's string properties are never null.
			Text = dataObject.GetText() ?? string.Empty;
			Comment = dataObject.GetComment().GetText() ?? string.Empty;
			Designator = dataObject.GetDesignator().GetText() ?? string.Empty;
			DesignatorLocation = dataObject.GetDesignator().GetLocation().ToPoint();
			// Each parameter wrapper is created with this label as its owner. ToList builds the
			// wrappers once here rather than on every enumeration.
			Parameters = dataObject.CollectParameters((id1, dataParameter) => new HarnessParameter(id1, dataParameter, this)).ToList();
			DesignatorLocation = dataObject.GetDesignator().GetLocation().ToPoint();
			SourceLibraryName = dataObject.GetSourceLibraryName() ?? string.Empty;
			// ComponentDescription is not read from the data object; it is empty in both
			// constructors.
			ComponentDescription = string.Empty;
			ComponentKind = dataObject.GetComponentKind();
			DesignItemId = dataObject.GetDesignItemId() ?? string.Empty;
			VaultGUID = dataObject.GetVaultGUID() ?? string.Empty;
			ItemGUID = dataObject.GetItemGUID() ?? string.Empty;
			RevisionGUID = dataObject.GetRevisionGUID() ?? string.Empty;
			LibReference = dataObject.GetLibReference() ?? string.Empty;
			Comment = dataObject.GetComment().GetText() ?? string.Empty;
			DatabaseTableName = dataObject.GetDatabaseTableName() ?? string.Empty;
			// Implementations starts as a fresh empty list in both constructors, and nothing in
			// this class adds to it.
			Implementations = new List<HarnessImplementation>();

			// The comment parameter is built from the comment sub-object, separately from the
			// Parameters list, with this label as owner.
			CommentParameter = dataObject.GetComment().CreateParameter((id1, dataParameter) => new HarnessParameter(id1, dataParameter, this));
		}

		/// <summary>
		/// Clone constructor: scalar values are copied, while parameters are rebuilt so the clone
		/// has its own parameter wrappers.
		/// </summary>
		public HarnessLayoutLabel(HarnessLayoutLabel layoutLabel) : base(layoutLabel)
		{
			Text = layoutLabel.Text;
			Comment = layoutLabel.Comment;
			Designator = layoutLabel.Designator;
			DesignatorLocation = layoutLabel.DesignatorLocation;
			// Each parameter is re-created against the new label, so the clone does not share
			// parameter objects with the source.
			Parameters = layoutLabel.Parameters.Select(parameter => new HarnessParameter(parameter, this)).ToList();
			SourceLibraryName = layoutLabel.SourceLibraryName;
			ComponentDescription = string.Empty;
			ComponentKind = layoutLabel.ComponentKind;
			DesignItemId = layoutLabel.DesignItemId;
			VaultGUID = layoutLabel.VaultGUID;
			ItemGUID = layoutLabel.ItemGUID;
			RevisionGUID = layoutLabel.RevisionGUID;
			LibReference = layoutLabel.LibReference;
			Comment = layoutLabel.Comment;
			DatabaseTableName = layoutLabel.DatabaseTableName;
			Implementations = new List<HarnessImplementation>();
			// Unlike Parameters, the comment parameter is the same instance as the source's, which
			// was built with the source label passed as owner.
			CommentParameter = layoutLabel.CommentParameter;
		}

		/// <summary>
		/// Double dispatch: only visitors that implement the layout drawing objects interface
		/// receive the label, and any other visitor makes this a no-op.
		/// </summary>
		public override void Accept(IObjectVisitor visitor)
		{
			(visitor as IHarnessLayoutDrawingObjectsVisitor)?.Visit(this);
		}
	}
}
