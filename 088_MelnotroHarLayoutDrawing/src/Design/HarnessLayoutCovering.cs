/*
 * Captures a covering placed on a harness layout: its border, transparency and thickness,
 * designator and comment text, the unique ids of the items it covers, library and vault
 * identifiers, parameters and physical length. The data constructor reads everything once, casting
 * the data object to several data interfaces, so the object must implement each of them or a cast
 * throws. The copy constructor copies the values, gives the copy its own covered-item list, and
 * rebuilds the parameters so that each one belongs to the new covering. Visits go only to
 * layout-drawing object visitors.
 */
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Har.LayoutDrawing.DesignUtils.Interfaces;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Core;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Utils;
using RT_Workspace;
using Rt_Schematic;

namespace Melnotro.Har.LayoutDrawing.Design
{
    public class HarnessLayoutCovering : PlaceableObject, IHarnessVaultItem, IDesignatorOwner, IHarnessParametrizedVaultItem
	{
		public TSize Border { get; }

		public bool Transparent { get; }

		public int Thickness { get; }

		public string Designator { get; }

		public string Comment { get; }

		public Point DesignatorLocation { get; }

		public IReadOnlyList<string> CoveredItems { get; }

        public HarnessParameter CommentParameter { get; }

        public string ComponentDescription { get; }

        public TComponentKind ComponentKind { get; }

		public IReadOnlyList<HarnessParameter> Parameters { get; }

        public string SourceLibraryName { get; }

        public string DesignItemId { get; }

        public string VaultGUID { get; }

        public string ItemGUID { get; }

        public string RevisionGUID { get; }

        public string LibReference { get; }

        public bool UseLibraryName { get; }

        public string DatabaseTableName { get; }

        public long PhysicalLength { get; }

        public IReadOnlyList<HarnessImplementation> Implementations { get; }

		protected override string DebuggerDisplay => $"HarnessLayoutCovering (designator: {Designator} comment: {Comment}) {Location} ({Id})";

		public HarnessLayoutCovering(Layer2Id id, ISchDataHarnessLayoutCovering dataObject) : base(id, dataObject)
		{
			Border = dataObject.Border;
			Transparent = dataObject.Transparent;
			Thickness = dataObject.Thickness;
			// A null comment text is stored as an empty string. The designator text and the
			// library strings below are treated the same way, so these string properties are not
			// null after construction.
			Comment = ((ISchDataCommentOwner)dataObject).GetComment().GetText() ?? string.Empty;
			Designator = ((ISchDataLabel)((ISchDataDesignatorOwner)dataObject).GetDesignator()).GetText() ?? string.Empty;
			// The designator's location is taken from the designator label of the data object and
			// converted to a Point.
			DesignatorLocation = ((ISchDataDesignatorOwner)dataObject).GetDesignator().GetLocation().ToPoint();
			// Only the unique-id strings of the covered items are kept, not the items themselves.
			CoveredItems = dataObject.CoveredItems.Select(item => item.GetState_UniqueId()).ToList();
			// Each collected parameter is created with this covering as its owner.
			Parameters = Layer1Utils.CollectParameters(dataObject, (id1, dataParameter) => new HarnessParameter(id1, dataParameter, this)).ToList();
			SourceLibraryName = ((ISchDataLibraryComponent)dataObject).GetSourceLibraryName() ?? string.Empty;
			DesignItemId = ((ISchDataLibraryComponent)dataObject).GetDesignItemId() ?? string.Empty;
			VaultGUID = ((ISchDataLibraryComponent)dataObject).GetVaultGUID() ?? string.Empty;
			ItemGUID = ((ISchDataLibraryComponent)dataObject).GetItemGUID() ?? string.Empty;
			RevisionGUID = ((ISchDataLibraryComponent)dataObject).GetRevisionGUID() ?? string.Empty;
			LibReference = ((ISchDataLibraryComponent)dataObject).GetLibReference() ?? string.Empty;
			// The library-name flag is copied as is, with no fallback.
			UseLibraryName = ((ISchDataLibraryComponent)dataObject).GetUseLibraryName();
			DatabaseTableName = ((ISchDataLibraryComponent)dataObject).GetDatabaseTableName() ?? string.Empty;
			ComponentKind = ((ISchDataComponentKindOwner)dataObject).GetComponentKind();
			PhysicalLength = dataObject.PhysicalLength;
			// The description is always empty here and is not read from the data object.
			ComponentDescription = string.Empty;
			// The comment parameter wraps the same comment object that supplies the Comment text,
			// with this covering as its owner.
			CommentParameter = Layer1Utils.CreateParameter<HarnessParameter>(((ISchDataCommentOwner)dataObject).GetComment(), (id1, dataParameter) => new HarnessParameter(id1, dataParameter, this));
			// Implementations always start as an empty list.
			Implementations = new List<HarnessImplementation>();
		}
		
		public HarnessLayoutCovering(HarnessLayoutCovering harnessLayoutCovering)
			: base(harnessLayoutCovering)
		{
			Border = harnessLayoutCovering.Border;
			Transparent = harnessLayoutCovering.Transparent;
			Thickness = harnessLayoutCovering.Thickness;
			Designator = harnessLayoutCovering.Designator;
			Comment = harnessLayoutCovering.Comment;
			DesignatorLocation = harnessLayoutCovering.DesignatorLocation;
			// A new list, so changes to one covering's list do not affect the other.
			CoveredItems = new List<string>(harnessLayoutCovering.CoveredItems);
			// Parameters are rebuilt so that their owner is the copy.
			Parameters = harnessLayoutCovering.Parameters.Select(parameter => new HarnessParameter(parameter, this)).ToList();
			SourceLibraryName = harnessLayoutCovering.SourceLibraryName;
			DesignItemId = harnessLayoutCovering.DesignItemId;
			VaultGUID = harnessLayoutCovering.VaultGUID;
			ItemGUID = harnessLayoutCovering.ItemGUID;
			RevisionGUID = harnessLayoutCovering.RevisionGUID;
			LibReference = harnessLayoutCovering.LibReference;
			UseLibraryName = harnessLayoutCovering.UseLibraryName;
			DatabaseTableName = harnessLayoutCovering.DatabaseTableName;
			PhysicalLength = harnessLayoutCovering.PhysicalLength;
			ComponentDescription = harnessLayoutCovering.ComponentDescription;
			ComponentKind = harnessLayoutCovering.ComponentKind;
			// The comment parameter is shared with the source and still carries the owner it was
			// built with.
			CommentParameter = harnessLayoutCovering.CommentParameter;
			// Implementations are not copied; the copy starts with a new empty list.
			Implementations = new List<HarnessImplementation>();
		}

		/// <summary>
		/// Only IHarnessLayoutDrawingObjectsVisitor visitors receive this covering; any other
		/// visitor is ignored.
		/// </summary>
		public override void Accept(IObjectVisitor visitor)
		{
			(visitor as IHarnessLayoutDrawingObjectsVisitor)?.Visit(this);
		}
	}
}
