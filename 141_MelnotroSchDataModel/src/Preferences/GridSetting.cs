/*
 * Holds the on/off state and the size of three schematic grids (snap, hotspot and visible), seeded
 * from a unit system and then read and changed one value at a time through paired getters and
 * setters. CopyTo and SameAs work across any IGridSetting by going only through the interface's
 * getters and setters, so they cover exactly the six values the constructor sets.
 */
using SCHInterfaces;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Preferences
{
	public class GridSetting : IGridSetting
	{
		private bool snapGridOn;

		private bool hotspotGridOn;

		private bool visibleGridOn;

		private int snapGridSize;

		private int hotspotGridSize;

		private int visibleGridSize;

		/// <summary>
		/// All three grids start switched on; the sizes depend only on whether unit is eMetric, and
		/// every other unit value takes the second set of sizes.
		/// </summary>
		public GridSetting(TUnitSystem unit)
		{
			snapGridOn = true;
			hotspotGridOn = true;
			visibleGridOn = true;
			// For example, eMetric gives snap 1000000, hotspot 400000 and visible 1000000, while
			// any other unit gives 1968504, 787402 and 393701.
			snapGridSize = ((unit == TUnitSystem.eMetric) ? 1000000 : 1968504);
			hotspotGridSize = ((unit == TUnitSystem.eMetric) ? 400000 : 787402);
			visibleGridSize = ((unit == TUnitSystem.eMetric) ? 1000000 : 393701);
		}

		public bool GetState_SnapGridOn()
		{
			return snapGridOn;
		}

		public bool GetState_HotspotGridOn()
		{
			return hotspotGridOn;
		}

		public bool GetState_VisibleGridOn()
		{
			return visibleGridOn;
		}

		public int GetState_SnapGridSize()
		{
			return snapGridSize;
		}

		public int GetState_HotspotGridSize()
		{
			return hotspotGridSize;
		}

		public int GetState_VisibleGridSize()
		{
			return visibleGridSize;
		}

		public void SetState_SnapGridOn(bool value)
		{
			snapGridOn = value;
		}

		public void SetState_HotspotGridOn(bool value)
		{
			hotspotGridOn = value;
		}

		public void SetState_VisibleGridOn(bool value)
		{
			visibleGridOn = value;
		}

		/// <summary>
		/// No range check is made here, so zero or negative sizes are stored exactly as given.
		/// </summary>
		public void SetState_SnapGridSize(int value)
		{
			snapGridSize = value;
		}

		public void SetState_HotspotGridSize(int value)
		{
			hotspotGridSize = value;
		}

		public void SetState_VisibleGridSize(int value)
		{
			visibleGridSize = value;
		}

		/// <summary>
		/// A null target is silently ignored; otherwise all six values are pushed through the
		/// target's own setters, so any logic in those setters runs.
		/// </summary>
		public void CopyTo(IGridSetting gridSetting)
		{
			if (gridSetting != null)
			{
				gridSetting.SetState_SnapGridOn(snapGridOn);
				gridSetting.SetState_HotspotGridOn(hotspotGridOn);
				gridSetting.SetState_VisibleGridOn(visibleGridOn);
				gridSetting.SetState_SnapGridSize(snapGridSize);
				gridSetting.SetState_HotspotGridSize(hotspotGridSize);
				gridSetting.SetState_VisibleGridSize(visibleGridSize);
			}
		}

		/// <summary>
		/// Null compares as not equal; otherwise every one of the six values must match exactly for
		/// a true result.
		/// </summary>
		public bool SameAs(IGridSetting gridSetting)
		{
			if (gridSetting != null)
			{
				return gridSetting.GetState_SnapGridOn() == snapGridOn && gridSetting.GetState_HotspotGridOn() == hotspotGridOn && gridSetting.GetState_VisibleGridOn() == visibleGridOn && gridSetting.GetState_SnapGridSize() == snapGridSize && gridSetting.GetState_HotspotGridSize() == hotspotGridSize && gridSetting.GetState_VisibleGridSize() == visibleGridSize;
			}
			return false;
		}
	}
}
