/*
 * Represents a differential pair as one thick track whose geometry is derived from two thin
 * tracks. AddThinTrack fills two slots, and the centerline and width are recomputed once both are
 * present. Registering the thick track with the board deregisters the thin ones. Deregistering it
 * registers them again, so the two forms swap places in the board's primary warehouse.
 */
using System;
using Melnotro.Pcb.DataModel.Wrappers;

namespace Melnotro.Pcb.DataModel.Primitives
{
	public class ThickDiffPairTrackImplementation : TrackImplementation
	{
		private Track FThinTrack1;

		private Track FThinTrack2;

		private int FThinTrackWidth;

		private void DeregisterThinTracksFromTheBoard()
		{
			if (FThinTrack1 != null && FThinTrack1.OwnerBoard != null)
			{
				((Board)(object)FThinTrack1.OwnerBoard).CancelPrimaryWarehouseRegistration(FThinTrack1);
			}
			if (FThinTrack2 != null && FThinTrack2.OwnerBoard != null)
			{
				((Board)(object)FThinTrack2.OwnerBoard).CancelPrimaryWarehouseRegistration(FThinTrack2);
			}
		}

		/// <summary>
		/// Registers the stored thin-track objects themselves with the board.
		/// </summary>
		private void RegisterThinTracksWithTheBoard()
		{
			if (FThinTrack1 != null && ((Primitive)FThinTrack1).OwnerBoard != null)
			{
				((Board)(object)((Primitive)FThinTrack1).OwnerBoard).RegisterWithPrimaryWarehouse((Primitive)FThinTrack1);
			}
			if (FThinTrack2 != null && ((Primitive)FThinTrack2).OwnerBoard != null)
			{
				((Board)(object)((Primitive)FThinTrack2).OwnerBoard).RegisterWithPrimaryWarehouse((Primitive)FThinTrack2);
			}
		}

		public void ForceUpdate_XSizeYSize()
		{
			if (FThinTrack1 == null || FThinTrack2 == null)
			{
				return;
			}
			// Endpoints within 10 units on an axis are snapped together, so a nearly horizontal or
			// vertical thin track becomes exactly so before sizes are refreshed.
			if (Math.Abs(FThinTrack1.x1 - FThinTrack1.x2) < 10)
			{
				FThinTrack1.x1 = FThinTrack1.x2;
			}
			if (Math.Abs(FThinTrack1.y1 - FThinTrack1.y2) < 10)
			{
				FThinTrack1.y1 = FThinTrack1.y2;
			}
			if (Math.Abs(FThinTrack2.x1 - FThinTrack2.x2) < 10)
			{
				FThinTrack2.x1 = FThinTrack2.x2;
			}
			if (Math.Abs(FThinTrack2.y1 - FThinTrack2.y2) < 10)
			{
				FThinTrack2.y1 = FThinTrack2.y2;
			}
			((Primitive)FThinTrack1).SetState_XSizeYSize();
			((Primitive)FThinTrack2).SetState_XSizeYSize();
			// Each coordinate is halved before adding, which keeps the sum within int range. Each
			// halving truncates, so 1001 and 1001 give 500 + 500 = 1000.
			x1 = FThinTrack1.x1 / 2 + FThinTrack2.x1 / 2;
			y1 = FThinTrack1.y1 / 2 + FThinTrack2.y1 / 2;
			x2 = FThinTrack1.x2 / 2 + FThinTrack2.x2 / 2;
			y2 = FThinTrack1.y2 / 2 + FThinTrack2.y2 / 2;
			// The width spans both thin tracks and the gap between them: widths 100 and 100 with a
			// distance of 50 give 250.
			Width = FThinTrack1.Width + FThinTrack2.Width + (PCBCoord.TPCBCoord)global::Melnotro.Pcb.DataModel.Common.PrimPrim.PrimPrimDistance(FThinTrack1, FThinTrack2, global::Melnotro.Pcb.DataModel.Common.PrimPrim.cCheckOptions_Default);
			FThinTrackWidth = (int)FThinTrack1.Width;
		}

		public override void CopyTo(ContainedObject p, RT_PCB.TCopyMode copyMode)
		{
			// After the base copy, the thin track width is carried to the target through its
			// adapter.
			base.CopyTo(p, copyMode);
			((Melnotro.Pcb.DataModel.ImplementationAdapters.ThickDiffPairTrackImplementationAdapter)((BaseWrapper)p).implementation).GetAdaptedObject<ThickDiffPairTrackImplementation>().FThinTrackWidth = FThinTrackWidth;
		}

		public void RegisterWithTheBoard(Board aBoard)
		{
			// A null board falls back to the owner board; if there is neither, the thin tracks are
			// still deregistered.
			if (aBoard == null)
			{
				aBoard = OwnerBoard;
			}
			if (aBoard != null)
			{
				aBoard.RegisterWithPrimaryWarehouse((ThickDiffPairTrack)ObjectWrapper);
			}
			DeregisterThinTracksFromTheBoard();
		}

		public void DeRegisterFromTheBoard()
		{
			RegisterThinTracksWithTheBoard();
			if (OwnerBoard != null)
			{
				OwnerBoard.CancelPrimaryWarehouseRegistration((ThickDiffPairTrack)ObjectWrapper);
			}
		}

		public bool IsCreatedFromPrimitive(Primitive p)
		{
			if (p != null && (p == FThinTrack1 || p == FThinTrack2))
			{
				return true;
			}
			return false;
		}

		public int GetInnerGap()
		{
			// With the width of 250 and thin width of 100 from above, the inner gap is 50.
			return (int)(Width - (PCBCoord.TPCBCoord)(2 * FThinTrackWidth));
		}

		public int ThinTrackWidth()
		{
			return FThinTrackWidth;
		}

		public int GetAverageLength()
		{
			// Each thin track adds half its length, so with only one present the result is half
			// that track's length.
			int averageLength = 0;
			if (FThinTrack1 != null)
			{
				averageLength += TrackGeometry.TrackLength(FThinTrack1) / 2;
			}
			if (FThinTrack2 != null)
			{
				averageLength += TrackGeometry.TrackLength(FThinTrack2) / 2;
			}
			return averageLength;
		}

		public Track ThinTrack1 => FThinTrack1;

		public Track ThinTrack2 => FThinTrack2;

		public void ResetThinTracks()
		{
			FThinTrack1 = null;
			FThinTrack2 = null;
		}

		public void AddThinTrack(Track aTrack)
		{
			// Fills the first empty slot. Once both slots are taken, a further track is ignored,
			// but sizes are still recomputed.
			if (FThinTrack1 == null)
			{
				FThinTrack1 = aTrack;
			}
			else if (FThinTrack2 == null)
			{
				FThinTrack2 = aTrack;
			}
			ForceUpdate_XSizeYSize();
		}

		public override void InitAfterCreation()
		{
			base.InitAfterCreation();
			ResetThinTracks();
		}

		public ThickDiffPairTrackImplementation(object nativeWrapper)
			: base(nativeWrapper)
		{
		}

		public ThickDiffPairTrackImplementation()
		{
		}
	}
}
