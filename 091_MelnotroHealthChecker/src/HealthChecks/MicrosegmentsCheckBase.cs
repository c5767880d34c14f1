/*
 * Finds very short segments in user regions and reports one record per region that lists each
 * short segment's point pair. Check creates a fresh per-call unique context. GetViolationsCount
 * filters the region and picks what to scan, and FindMicrosegments fills that context from the
 * region's geometry. The board-wide common context built by IDynamicContextGetter.Get is shared
 * across calls. When a board region is met, the board outline is scanned in its place, and a flag
 * on the shared context stops the outline from being scanned twice.
 */
using Melnotro.HealthChecker.HealthChecks.Common;
using Melnotro.HealthChecker.Records;
using GraphicalInterface;
using PCB;
using RT_ClientServerInterface;
using RT_PCB;
using System;
using System.Collections.Generic;

namespace Melnotro.HealthChecker.HealthChecks
{
	public partial class MicrosegmentsCheckBase : HealthCheckPrimitiveBase, IDynamicContextGetter
	{
		public override IPCB_HealthCheckRecord Check(IAgileObject argPrimitive, IHealthCheckCommonContext argContext = null)
		{
			if (!IsTypeForCheck(argPrimitive))
			{
				return null;
			}

			// A new context per call keeps point pairs from earlier primitives out of this record,
			// so the record's list matches the count returned.
			MicrosegmentsCheckUniqueContext microsegmentsCheckUniqueContext = new MicrosegmentsCheckUniqueContext();

			int violationsCount = GetViolationsCount(argPrimitive, argContext, microsegmentsCheckUniqueContext);
			if (violationsCount <= 0)
			{
				return null;
			}

			return new HealthCheckMicrosegmentsRecord(
				HealthCheckId(),
				violationsCount,
				argPrimitive as IPCB_Primitive,
				microsegmentsCheckUniqueContext.Microsegments);
		}

		/// <summary>
		/// Checks, in this order, for a board cutout, a keepout, and a solder or paste mask layer,
		/// and returns true on the first match; a region that is none of these returns false.
		/// </summary>
		protected static bool IsBoardCategory(IPCB_Region2 region)
		{
			if (region.GetState_Kind() == TRegionKind.eRegionKind_BoardCutout)
			{
				return true;
			}

			if (region.GetState_IsKeepout())
			{
				return true;
			}

			V7_Layer regionLayer = new V7_Layer(region.GetState_V7Layer());
			if (regionLayer.IsSolderMaskLayer() || regionLayer.IsPasteMaskLayer())
			{
				return true;
			}

			return false;
		}

		protected override bool IsTypeForCheck(IAgileObject argPrimitive)
		{
			return argPrimitive is IPCB_Region2;
		}

		protected override int GetViolationsCount(
			IAgileObject argPrimitive,
			IHealthCheckCommonContext argContext,
			IHealthCheckUniqueContext argUniqueContext)
		{
			// Rejects any other context type before any work is done, because the scan below
			// writes into the microsegments list.
			if (!(argUniqueContext is MicrosegmentsCheckUniqueContext))
			{
				throw new ArgumentException(nameof(argUniqueContext));
			}

			IPCB_Region2 region = argPrimitive as IPCB_Region2;
			if (!RegionCheckUtils.IsUserRegion(region))
			{
				return 0;
			}

			if ((region as IPCB_RegionShape).GetState_ShapeSegmentCount() == 0)
			{
				// No segments data in region (e.g. polygon was not rebuilded after loading project)
				return 0;
			}

			if (!IsRegionTypeForCheck(argPrimitive))
			{
				return 0;
			}

			IPCB_Primitive primitiveForCheck = region;

			// To be compatible with Rigid Flex Advanced
			MicrosegmentsCheckCommonContext castedCommonContext = (MicrosegmentsCheckCommonContext)argContext;

			if (argPrimitive is IPCB_BoardRegion)
			{
				// To avoid additional duplication with Rigid Flex Advanced flow
				if (castedCommonContext.RigidFlex2Enabled)
				{
					return 0;
				}

				// If board outline will be found we have to check it instead of board region
				if (!IsBoardOutlineAvailable(castedCommonContext))
				{
					return 0;
				}

				// Setting the shared flag means a later board region on the same board returns 0
				// instead of reporting the outline's segments again.
				primitiveForCheck = castedCommonContext.BoardOutline;
				castedCommonContext.BoardOutlineProcessed = true;
			}

			MicrosegmentsCheckUniqueContext castedUniqueContext = (MicrosegmentsCheckUniqueContext)argUniqueContext;
			return FindMicrosegments(primitiveForCheck, castedUniqueContext);
		}

		private static int FindMicrosegments(
			IPCB_Primitive argPrimitive,
			MicrosegmentsCheckUniqueContext uniqueContext)
		{
			// A primitive without the region shape utilities yields no violations.
			if (!(argPrimitive is IPCB_RegionShape_Utils regionUtils))
			{
				return 0;
			}

			// Passes the fixed argument 300 and copies every returned pair; because Check starts
			// with an empty list, the count returned equals the pairs added here.
			ICoordPointPairList pointPairs = regionUtils.GetSmallSegments(300);
			for (int i = 0, count = pointPairs.GetCount(); i < count; i++)
			{
				uniqueContext.Microsegments.Add(pointPairs.GetCoordPointPair(i));
			}

			return uniqueContext.Microsegments.Count;
		}

		/// <summary>
		/// True only while the outline exists and no earlier board region sharing this context has
		/// claimed it.
		/// </summary>
		private static bool IsBoardOutlineAvailable(MicrosegmentsCheckCommonContext argContext)
		{
			return !argContext.BoardOutlineProcessed
				&& argContext.BoardOutline is not null;
		}

		IHealthCheckCommonContext IDynamicContextGetter.Get(PCBInterfaces.IPCB_Board2 board)
		{
			IPCBGraphicalViewInterface view = board.GetState_GraphicalView() as IPCBGraphicalViewInterface;

			IPCB_BoardEx2 boardEx = board as IPCB_BoardEx2;
			bool rigidFlex2Enabled = boardEx.GetState_RigidFlexAdvanced();

			// Board planning mode is true only when the graphical view cast succeeds and the view
			// is in the general PCB mode; a missing view gives false.
			return new MicrosegmentsCheckCommonContext(
				board.GetState_BoardOutline(),
				view is not null && view.GetState_ViewMode() == TPCBViewMode.vmGeneralPCB,
				rigidFlex2Enabled);
		}

		/// <summary>
		/// Per-call holder for the point pairs found in one region; Check passes its list to the
		/// record.
		/// </summary>
		protected class MicrosegmentsCheckUniqueContext : IHealthCheckUniqueContext
		{
			private IList<TCoordPointPair> microsegments;

			public MicrosegmentsCheckUniqueContext()
			{
				microsegments = new List<TCoordPointPair>();
			}

			public IList<TCoordPointPair> Microsegments
			{
				get
				{
					return microsegments;
				}
				set
				{
					microsegments = value;
				}
			}
		}

		/// <summary>
		/// Board-wide state shared across calls: the outline to scan in place of a board region,
		/// whether it has already been scanned, and the view mode and rigid-flex flags captured
		/// when the context was built.
		/// </summary>
		public class MicrosegmentsCheckCommonContext : IHealthCheckCommonContext
		{
			private bool boardOutlineProcessed;
			private readonly bool boardPlanningMode;
			private readonly bool rigidFlex2Enabled;
			private readonly IPCB_BoardOutline boardOutline;

			public MicrosegmentsCheckCommonContext(
				IPCB_BoardOutline argBoardOutline,
				bool argBoardPlanningMode,
				bool argRigidFlex2Enabled)
			{
				boardOutline = argBoardOutline;
				rigidFlex2Enabled = argRigidFlex2Enabled;
				boardPlanningMode = argBoardPlanningMode;
			}

			public bool BoardOutlineProcessed
			{
				get
				{
					return boardOutlineProcessed;
				}
				set
				{
					boardOutlineProcessed = value;
				}
			}

			public IPCB_BoardOutline BoardOutline
			{
				get
				{
					return boardOutline;
				}
			}

			public bool BoardPlanningMode
			{
				get
				{
					return boardPlanningMode;
				}
			}

			public bool RigidFlex2Enabled
			{
				get
				{
					return rigidFlex2Enabled;
				}
			}
		}
	}
}
