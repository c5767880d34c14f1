/*
 * Models a line between two end points as a workspace Connective, with object kind eIdSpatialLine
 * and a SpatialLineAdapter for display. The end points and the signal-harness flag live in the
 * SpatialLineSharedData object that CreateSharedData returns. Each setter returns early on an
 * equal value, so UniqueSharedData runs only when a value really changes. IsInferredFromHarness is
 * instead a plain instance property, which Assign copies separately. Coordinates are shown in the
 * owner document's display unit, both in the tree descriptor and in the list view rows.
 */
using Melnotro.WorkspaceManager.Core;
using EDP;
using rt_basic;
using Rt_Schematic;
using Rt_TreeListAdapter;
using RT_Workspace;
using Rt_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
	internal class SpatialLine : Connective
	{
		protected override WS_Interfaces.IAdapter DoCreateAdapter()
		{
			return new SpatialLineAdapter(this);
		}

		public SpatialLine(Connective aDocument) : base(aDocument)
		{
			// Both constructors must keep the same value.
			ObjectKind = TWorkspaceObjectId.eIdSpatialLine;
		}

		public SpatialLine(Connective aSourceDocument, Connective aSource) : base(aSourceDocument, aSource)
		{
			ObjectKind = TWorkspaceObjectId.eIdSpatialLine;
		}

		protected override AbstractObject CreateThis(Connective aDocument)
		{
			return new SpatialLine(aDocument);
		}

		/// <summary>
		/// Builds the copy with the source constructor, then Assign copies the base state plus
		/// IsInferredFromHarness, which the shared data does not carry.
		/// </summary>
		public SpatialLine Replicate(Connective aDocument)
		{
			SpatialLine copy = new SpatialLine(aDocument, this);
			copy.Assign(this);
			return copy;
		}

		/// <summary>
		/// The cast relies on the shared data being the SpatialLineSharedData that CreateSharedData
		/// returns.
		/// </summary>
		protected SpatialLineSharedData SharedData => (SpatialLineSharedData)base.SharedData;

		public bool IsSignalHarness
		{
			get
			{
				return SharedData.IsSignalHarness;
			}
			set
			{
				if (value != IsSignalHarness)
				{
					UniqueSharedData();
					SharedData.IsSignalHarness = value;
				}
			}
		}

		public TLocation End1
		{
			get
			{
				return SharedData.End1;
			}
			set
			{
				// Locations are compared with TLocationHelper.LocationEquals, and equal locations
				// leave the shared data untouched.
				if (!TLocationHelper.LocationEquals(value, End1))
				{
					UniqueSharedData();
					SharedData.End1 = value;
				}
			}
		}

		public TLocation End2
		{
			get
			{
				return SharedData.End2;
			}
			set
			{
				if (!TLocationHelper.LocationEquals(value, End2))
				{
					UniqueSharedData();
					SharedData.End2 = value;
				}
			}
		}

		public bool IsInferredFromHarness { get; set; }

		protected override ConnectiveSharedData CreateSharedData()
		{
			return new SpatialLineSharedData();
		}

		public override void CreateSCHEntity(ISch_BasicContainer aSchObject, bool elaborated = true)
		{
			FSCHEntity = new SpatialLineSCHEntity(aSchObject, elaborated);
		}

		public override string GetState_TreeDescriptorString()
		{
			// The unit falls back to default(TUnit) when there is no owner document or the
			// document has no SCH entity; the cast assumes that entity is a DocumentSCHEntity.
			TUnit aUnit;
			if (OwnerDocument != null && OwnerDocument.SCHEntity != null)
			{
				aUnit = ((DocumentSCHEntity)OwnerDocument.SCHEntity).DisplayUnit;
			}
			else
			{
				aUnit = default(TUnit);
			}
			// The result has the form "(X1,Y1) To (X2,Y2)", with each coordinate converted by
			// CoordUnitToString in that unit.
			return "(" + Melnotro.WorkspaceManager.Core.RtSchUtils.CoordUnitToString(X1(), aUnit) + "," + Melnotro.WorkspaceManager.Core.RtSchUtils.CoordUnitToString(Y1(), aUnit) + ") To (" + Melnotro.WorkspaceManager.Core.RtSchUtils.CoordUnitToString(X2(), aUnit) + "," + Melnotro.WorkspaceManager.Core.RtSchUtils.CoordUnitToString(Y2(), aUnit) + ")";
		}

		public int X1()
		{
			return End1.X;
		}

		public int Y1()
		{
			return End1.Y;
		}

		public int X2()
		{
			return End2.X;
		}

		public int Y2()
		{
			return End2.Y;
		}

		public override void Assign(AbstractObject aObject)
		{
			base.Assign(aObject);
			IsInferredFromHarness = ((SpatialLine)aObject).IsInferredFromHarness;
		}

		public override void Export_ToListView(ITree listView)
		{
			base.Export_ToListView(listView);
			TUnit aUnit;
			if (OwnerDocument != null && OwnerDocument.SCHEntity != null)
			{
				aUnit = ((DocumentSCHEntity)OwnerDocument.SCHEntity).DisplayUnit;
			}
			else
			{
				aUnit = default(TUnit);
			}
			// Adds two rows, From and To, after the base rows, choosing the unit the same way as
			// the tree descriptor.
			BasicUtils.AddListViewParameter(listView, "From ", "(" + Melnotro.WorkspaceManager.Core.RtSchUtils.CoordUnitToString(X1(), aUnit) + "," + Melnotro.WorkspaceManager.Core.RtSchUtils.CoordUnitToString(Y1(), aUnit) + ")");
			BasicUtils.AddListViewParameter(listView, "To", "(" + Melnotro.WorkspaceManager.Core.RtSchUtils.CoordUnitToString(X2(), aUnit) + "," + Melnotro.WorkspaceManager.Core.RtSchUtils.CoordUnitToString(Y2(), aUnit) + ")");
		}
	}
}
