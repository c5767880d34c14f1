/*
 * Keeps, for each unit system, an ordered list of grid settings and the index of the current one.
 * The constructor fills both imperial and metric with the three-entry DXP default family and sets
 * each current index to 0. For an unknown unit, an empty list or an out-of-range index, lookups
 * return null or -1 and setters do nothing; none of them throw. Moves shift the stored index along
 * with the preset, and family resets put it back to 0. Add, remove and clear leave it untouched.
 */
using SCHInterfaces;
using System.Collections.Generic;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Preferences
{
    public class GridPresets
    {
        /// <summary>
        /// One list per unit system. Lists are created only by GetPresets and never removed from
        /// the dictionary.
        /// </summary>
        private readonly Dictionary<TUnitSystem, List<IGridSetting>> presets;
        /// <summary>
        /// Current index per unit, kept apart from the list. It can be missing, -1 after a move
        /// made with nothing stored, or past the end after removals; GetCurrentGridPreset turns all
        /// of these into null.
        /// </summary>
        private readonly Dictionary<TUnitSystem, int> currentPreset;

        public GridPresets()
        {
            presets = new Dictionary<TUnitSystem, List<IGridSetting>>();
            currentPreset = new Dictionary<TUnitSystem, int>();
            // Both systems get lists here, so later lookups for imperial and metric always find
            // one.
            SetState_Defaults_DXPDefaults(TUnitSystem.eImperial);
            SetState_Defaults_DXPDefaults(TUnitSystem.eMetric);
        }

        public IGridSetting GetCurrentGridPreset(TUnitSystem unit)
        {
            if (!presets.TryGetValue(unit, out List<IGridSetting> list) || list.Count == 0)
            {
                return null;
            }

            if (!currentPreset.TryGetValue(unit, out int index) || 
                (index < 0 || index > list.Count - 1))
            {
                return null;
            }

            return list[index];
        }

        /// <summary>
        /// Returns the stored index unchecked, so it can be out of range even when
        /// GetCurrentGridPreset returns null; -1 when nothing is stored.
        /// </summary>
        public int GetCurrentGridPresetIndex(TUnitSystem unit)
        {
            if (!currentPreset.TryGetValue(unit, out int index))
            {
                return -1;
            }
            return index;
        }

        /// <summary>
        /// -1 separates a unit with no list from one whose list is empty, which returns 0.
        /// </summary>
        public int GridPresetsCount(TUnitSystem unit)
        {
            presets.TryGetValue(unit, out List<IGridSetting> list);
            return list?.Count ?? -1;
        }

        public IGridSetting GridPresetAt(TUnitSystem unit, int index)
        {
            if (!presets.TryGetValue(unit, out List<IGridSetting> list) || 
                (list.Count == 0))
            {
                return null;
            }
            // Same bounds rule as GetCurrentGridPreset, but applied to the caller's index.
            if (index < 0 || index > list.Count - 1)
            {
                return null;
            }
            return list[index];
        }

        /// <summary>
        /// Returns a new setting for the unit without adding it; pass it to AddGridPreset to make
        /// it part of the list.
        /// </summary>
        public IGridSetting CreateGridPreset(TUnitSystem unit)
        {
            return new GridSetting(unit);
        }

        /// <summary>
        /// Invalid requests are ignored and the previous index stays in effect; for example, index
        /// 3 on a three-entry list is dropped.
        /// </summary>
        public void SetCurrentGridPresetIndex(TUnitSystem unit, int index)
        {
            if (!presets.TryGetValue(unit, out List<IGridSetting> list) || 
                (list.Count == 0))
            {
                return;
            }
            if (index < 0 || index > list.Count - 1)
            {
                return;
            }
            // The only setter that checks the index against the list. Family resets write 0
            // directly, and moves and toggles write computed values.
            currentPreset[unit] = index;
        }

        /// <summary>
        /// Does nothing for a null preset or a unit without a list; unlike GetPresets, it never
        /// creates a list. The preset goes to the end, and the current index is unchanged.
        /// </summary>
        public void AddGridPreset(TUnitSystem unit, IGridSetting gridPreset)
        {
            if (gridPreset == null || !presets.TryGetValue(unit, out List<IGridSetting> list))
            {
                return;
            }
            list.Add(gridPreset);
        }

        /// <summary>
        /// Removes the first matching entry without adjusting the stored index. Removing an entry
        /// before the current one makes the index refer to the following preset. Removing the last
        /// entry can leave it past the end.
        /// </summary>
        public void RemoveGridPreset(TUnitSystem unit, IGridSetting gridPreset)
        {
            if (gridPreset == null || !presets.TryGetValue(unit, out List<IGridSetting> list))
            {
                return;
            }
            list.Remove(gridPreset);
        }

        /// <summary>
        /// Moves one entry by removing it and reinserting it at newIndex, then shifts the current
        /// index so it still refers to the same preset. Both indexes must be inside the list before
        /// the move.
        /// </summary>
        public void MoveGridPresetPos(TUnitSystem unit, int curIndex, int newIndex)
        {
            if (curIndex < 0 || newIndex < 0 || !presets.TryGetValue(unit, out List<IGridSetting> list) ||
                curIndex > list.Count - 1 || newIndex > list.Count - 1)
            {
                return;
            }
            // Read before removal, because RemoveAt shifts later entries and list[curIndex] would
            // then be a different preset.
            IGridSetting item = list[curIndex];
            list.RemoveAt(curIndex);
            // newIndex counts positions after the removal, so moving 0 to 2 in [A,B,C,D] gives
            // [B,C,A,D] with A third.
            list.Insert(newIndex, item);
            // With no stored index, -1 is used. It matches none of the cases below and is written
            // back as the stored value.
            if (!currentPreset.TryGetValue(unit, out int index))
            {
                index = -1;
            }
            if (index == curIndex)
            {
                index = newIndex;
            }
            else if (index >= newIndex && index < curIndex)
            {
                // Moving toward the front pushes the presets from newIndex up to the old position
                // back by one. In [A,B,C,D] with B current at 1, moving 3 to 1 gives [A,D,B,C] and
                // the index becomes 2.
                index++;
            }
            // When a preset moves toward the back, the presets it passes shift forward by one.
            else if (index > curIndex && index <= newIndex)
            {
                // For example, moving 0 to 2 in [A,B,C,D] gives [B,C,A,D], so a current index of 1
                // (B) becomes 0.
                index--;
            }
            currentPreset[unit] = index;
        }

        /// <summary>
        /// Steps the current index forward or back and wraps around the ends. With three entries,
        /// forward from 2 goes to 0 and back from 0 goes to 2. With no stored index, forward
        /// selects 0 and reverse selects the last entry.
        /// </summary>
        public void ToggleCurrentGridPreset(TUnitSystem unit, bool reverse)
        {
            if (!presets.TryGetValue(unit, out List<IGridSetting> list) || list.Count == 0)
            {
                return;
            }
            if (!currentPreset.TryGetValue(unit, out int index))
            {
                index = -1;
            }
            if (reverse)
            {
                index--;
                if (index < 0)
                {
                    index = list.Count - 1;
                }
            }
            else
            {
                index++;
                if (index > list.Count - 1)
                {
                    index = 0;
                }
            }
            currentPreset[unit] = index;
        }

        /// <summary>
        /// Same effect as ClearAllGridPresets: the settings are only dropped from the list.
        /// </summary>
        public void FreeAllGridPresets(TUnitSystem unit)
        {
            ClearAllGridPresets(unit);
        }

        /// <summary>
        /// The list entry stays in the dictionary and the stored index is kept, so
        /// GetCurrentGridPreset returns null until enough presets are added back for that index.
        /// </summary>
        public void ClearAllGridPresets(TUnitSystem unit)
        {
            if (presets.TryGetValue(unit, out List<IGridSetting> list))
            {
                list.Clear();
            }
        }

        /// <summary>
        /// Replaces the unit's list with the chosen built-in family and sets its current index to
        /// 0. An enum value not listed here leaves everything unchanged.
        /// </summary>
        public void SetState_Defaults(TGridPreset gridPreset, TUnitSystem unit)
        {
            switch (gridPreset)
            {
                case TGridPreset.eDXPPreset:
                    SetState_Defaults_DXPDefaults(unit);
                    break;
                case TGridPreset.eCoarse2:
                    SetState_Defaults_Coarse2(unit);
                    break;
                case TGridPreset.eCoarse3:
                    SetState_Defaults_Coarse3(unit);
                    break;
                case TGridPreset.eFine2:
                    SetState_Defaults_Fine2(unit);
                    break;
                case TGridPreset.eFine3:
                    SetState_Defaults_Fine3(unit);
                    break;
                case TGridPreset.eElectrical:
                    SetState_Defaults_Electrical(unit);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Two presets. The hotspot size is the same in both; only the snap and visible sizes grow
        /// from the first to the second.
        /// </summary>
        private void SetState_Defaults_Electrical(TUnitSystem unit)
        {
            var list = GetPresets(unit);
            list.Clear();

            var gridPreset = new GridSetting(unit);
            gridPreset.SetState_SnapGridOn(true);
            gridPreset.SetState_HotspotGridOn(true);
            gridPreset.SetState_VisibleGridOn(true);
            // Each size takes the imperial value for eImperial and the metric value for any other
            // unit system.
            gridPreset.SetState_SnapGridSize(unit == TUnitSystem.eImperial ? 100000 : 196850);
            gridPreset.SetState_HotspotGridSize(unit == TUnitSystem.eImperial ? 1500000 : 1968504);
            gridPreset.SetState_VisibleGridSize(unit == TUnitSystem.eImperial ? 100000 : 196850);
            list.Add(gridPreset);

            gridPreset = new GridSetting(unit);
            gridPreset.SetState_SnapGridOn(true);
            gridPreset.SetState_HotspotGridOn(true);
            gridPreset.SetState_VisibleGridOn(true);
            gridPreset.SetState_SnapGridSize(unit == TUnitSystem.eImperial ? 500000 : 787402);
            gridPreset.SetState_HotspotGridSize(unit == TUnitSystem.eImperial ? 1500000 : 1968504);
            gridPreset.SetState_VisibleGridSize(unit == TUnitSystem.eImperial ? 500000 : 787402);
            list.Add(gridPreset);

            // Every family method ends by pointing the current index at the first entry.
            currentPreset[unit] = 0;
        }

        /// <summary>
        /// Three presets. Snap, hotspot and visible sizes are equal within each entry and grow from
        /// first to last.
        /// </summary>
        private void SetState_Defaults_Fine3(TUnitSystem unit)
        {
            var list = GetPresets(unit);
            list.Clear();

            var gridPreset = new GridSetting(unit);
            gridPreset.SetState_SnapGridOn(true);
            gridPreset.SetState_HotspotGridOn(true);
            gridPreset.SetState_VisibleGridOn(true);
            gridPreset.SetState_SnapGridSize(unit == TUnitSystem.eImperial ? 100000 : 196850);
            gridPreset.SetState_HotspotGridSize(unit == TUnitSystem.eImperial ? 100000 : 196850);
            gridPreset.SetState_VisibleGridSize(unit == TUnitSystem.eImperial ? 100000 : 196850);
            list.Add(gridPreset);

            gridPreset = new GridSetting(unit);
            gridPreset.SetState_SnapGridOn(true);
            gridPreset.SetState_HotspotGridOn(true);
            gridPreset.SetState_VisibleGridOn(true);
            gridPreset.SetState_SnapGridSize(unit == TUnitSystem.eImperial ? 200000 : 393701);
            gridPreset.SetState_HotspotGridSize(unit == TUnitSystem.eImperial ? 200000 : 393701);
            gridPreset.SetState_VisibleGridSize(unit == TUnitSystem.eImperial ? 200000 : 393701);
            list.Add(gridPreset);

            gridPreset = new GridSetting(unit);
            gridPreset.SetState_SnapGridOn(true);
            gridPreset.SetState_HotspotGridOn(true);
            gridPreset.SetState_VisibleGridOn(true);
            gridPreset.SetState_SnapGridSize(unit == TUnitSystem.eImperial ? 500000 : 787402);
            gridPreset.SetState_HotspotGridSize(unit == TUnitSystem.eImperial ? 500000 : 787402);
            gridPreset.SetState_VisibleGridSize(unit == TUnitSystem.eImperial ? 500000 : 787402);
            list.Add(gridPreset);

            currentPreset[unit] = 0;
        }

        /// <summary>
        /// The first and last entries of the Fine3 family, without its middle step.
        /// </summary>
        private void SetState_Defaults_Fine2(TUnitSystem unit)
        {
            var list = GetPresets(unit);
            list.Clear();

            var gridPreset = new GridSetting(unit);
            gridPreset.SetState_SnapGridOn(true);
            gridPreset.SetState_HotspotGridOn(true);
            gridPreset.SetState_VisibleGridOn(true);
            gridPreset.SetState_SnapGridSize(unit == TUnitSystem.eImperial ? 100000 : 196850);
            gridPreset.SetState_HotspotGridSize(unit == TUnitSystem.eImperial ? 100000 : 196850);
            gridPreset.SetState_VisibleGridSize(unit == TUnitSystem.eImperial ? 100000 : 196850);
            list.Add(gridPreset);

            gridPreset = new GridSetting(unit);
            gridPreset.SetState_SnapGridOn(true);
            gridPreset.SetState_HotspotGridOn(true);
            gridPreset.SetState_VisibleGridOn(true);
            gridPreset.SetState_SnapGridSize(unit == TUnitSystem.eImperial ? 500000 : 787402);
            gridPreset.SetState_HotspotGridSize(unit == TUnitSystem.eImperial ? 500000 : 787402);
            gridPreset.SetState_VisibleGridSize(unit == TUnitSystem.eImperial ? 500000 : 787402);
            list.Add(gridPreset);

            currentPreset[unit] = 0;
        }

        /// <summary>
        /// Three presets. Sizes are equal within each entry and grow from first to last.
        /// </summary>
        private void SetState_Defaults_Coarse3(TUnitSystem unit)
        {
            var list = GetPresets(unit);
            list.Clear();

            var gridPreset = new GridSetting(unit);
            gridPreset.SetState_SnapGridOn(true);
            gridPreset.SetState_HotspotGridOn(true);
            gridPreset.SetState_VisibleGridOn(true);
            gridPreset.SetState_SnapGridSize(unit == TUnitSystem.eImperial ? 500000 : 984252);
            gridPreset.SetState_HotspotGridSize(unit == TUnitSystem.eImperial ? 500000 : 984252);
            gridPreset.SetState_VisibleGridSize(unit == TUnitSystem.eImperial ? 500000 : 984252);
            list.Add(gridPreset);

            gridPreset = new GridSetting(unit);
            gridPreset.SetState_SnapGridOn(true);
            gridPreset.SetState_HotspotGridOn(true);
            gridPreset.SetState_VisibleGridOn(true);
            gridPreset.SetState_SnapGridSize(unit == TUnitSystem.eImperial ? 1000000 : 1968504);
            gridPreset.SetState_HotspotGridSize(unit == TUnitSystem.eImperial ? 1000000 : 1968504);
            gridPreset.SetState_VisibleGridSize(unit == TUnitSystem.eImperial ? 1000000 : 1968504);
            list.Add(gridPreset);

            gridPreset = new GridSetting(unit);
            gridPreset.SetState_SnapGridOn(true);
            gridPreset.SetState_HotspotGridOn(true);
            gridPreset.SetState_VisibleGridOn(true);
            gridPreset.SetState_SnapGridSize(unit == TUnitSystem.eImperial ? 2000000 : 3937008);
            gridPreset.SetState_HotspotGridSize(unit == TUnitSystem.eImperial ? 2000000 : 3937008);
            gridPreset.SetState_VisibleGridSize(unit == TUnitSystem.eImperial ? 2000000 : 3937008);
            list.Add(gridPreset);

            currentPreset[unit] = 0;
        }

        /// <summary>
        /// Coarse3 without its middle entry.
        /// </summary>
        private void SetState_Defaults_Coarse2(TUnitSystem unit)
        {
            var list = GetPresets(unit);
            list.Clear();

            var gridPreset = new GridSetting(unit);
            gridPreset.SetState_SnapGridOn(true);
            gridPreset.SetState_HotspotGridOn(true);
            gridPreset.SetState_VisibleGridOn(true);
            gridPreset.SetState_SnapGridSize(unit == TUnitSystem.eImperial ? 500000 : 984252);
            gridPreset.SetState_HotspotGridSize(unit == TUnitSystem.eImperial ? 500000 : 984252);
            gridPreset.SetState_VisibleGridSize(unit == TUnitSystem.eImperial ? 500000 : 984252);
            list.Add(gridPreset);

            gridPreset = new GridSetting(unit);
            gridPreset.SetState_SnapGridOn(true);
            gridPreset.SetState_HotspotGridOn(true);
            gridPreset.SetState_VisibleGridOn(true);
            gridPreset.SetState_SnapGridSize(unit == TUnitSystem.eImperial ? 2000000 : 3937008);
            gridPreset.SetState_HotspotGridSize(unit == TUnitSystem.eImperial ? 2000000 : 3937008);
            gridPreset.SetState_VisibleGridSize(unit == TUnitSystem.eImperial ? 2000000 : 3937008);
            list.Add(gridPreset);

            currentPreset[unit] = 0;
        }

        /// <summary>
        /// Three presets whose visible size is the same in every entry for a given unit system,
        /// while snap and hotspot sizes grow from first to last.
        /// </summary>
        private void SetState_Defaults_DXPDefaults(TUnitSystem unit)
        {
            var list = GetPresets(unit);
            list.Clear();

            var gridPreset = new GridSetting(unit);
            gridPreset.SetState_SnapGridOn(true);
            gridPreset.SetState_HotspotGridOn(true);
            gridPreset.SetState_VisibleGridOn(true);
            gridPreset.SetState_SnapGridSize(unit == TUnitSystem.eImperial ? 100000 : 393701);
            gridPreset.SetState_HotspotGridSize(unit == TUnitSystem.eImperial ? 40000 : 157480);
            gridPreset.SetState_VisibleGridSize(unit == TUnitSystem.eImperial ? 1000000 : 393701);
            list.Add(gridPreset);

            gridPreset = new GridSetting(unit);
            gridPreset.SetState_SnapGridOn(true);
            gridPreset.SetState_HotspotGridOn(true);
            gridPreset.SetState_VisibleGridOn(true);
            gridPreset.SetState_SnapGridSize(unit == TUnitSystem.eImperial ? 500000 : 984252);
            gridPreset.SetState_HotspotGridSize(unit == TUnitSystem.eImperial ? 200000 : 393701);
            gridPreset.SetState_VisibleGridSize(unit == TUnitSystem.eImperial ? 1000000 : 393701);
            list.Add(gridPreset);

            gridPreset = new GridSetting(unit);
            gridPreset.SetState_SnapGridOn(true);
            gridPreset.SetState_HotspotGridOn(true);
            gridPreset.SetState_VisibleGridOn(true);
            gridPreset.SetState_SnapGridSize(unit == TUnitSystem.eImperial ? 1000000 : 1968504);
            gridPreset.SetState_HotspotGridSize(unit == TUnitSystem.eImperial ? 400000 : 787402);
            gridPreset.SetState_VisibleGridSize(unit == TUnitSystem.eImperial ? 1000000 : 393701);
            list.Add(gridPreset);

            currentPreset[unit] = 0;
        }

        /// <summary>
        /// The only place a list is added to presets, so family resets create lists on demand while
        /// AddGridPreset and the lookups do not.
        /// </summary>
        private List<IGridSetting> GetPresets(TUnitSystem unit)
        {
            if (!presets.TryGetValue(unit, out List<IGridSetting> list))
            {
                list = new List<IGridSetting>();
                presets.Add(unit, list);
            }
            return list;
        }
    }
}
