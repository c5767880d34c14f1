/*
 * Saves which group rows of a DevExpress grid are expanded and reapplies that state later.
 * CollectVisualStateInfo walks the top-level group rows and builds a tree of GridGroupingRowInfo
 * nodes keyed by group value. RestoreVisualState walks the rows the same way, matches each one to
 * a saved node by value, and expands or collapses it. Both calls do nothing until AttachedGrid is
 * set. Restoring consumes the saved nodes, so each Restore needs a fresh Collect before it.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Xpf.Grid;

namespace Melnotro.Edp.ComponentSearch.View.CustomControl
{
    /// <summary>
    /// One node per group row: its group value, whether it was expanded, and the group rows nested
    /// under it.
    /// </summary>
    public class GridGroupingRowInfo
    {
        public GridGroupingRowInfo()
        {
            Children = new List<GridGroupingRowInfo>();
        }

        public object Value { get; set; }

        public bool IsExpanded { get; set; }

        public List<GridGroupingRowInfo> Children { get; private set; }
    }

    public class GridVisualStateManager
    {
        private List<GridGroupingRowInfo> groupsExpandInfo;

        public List<GridGroupingRowInfo> GroupsExpandInfo
        {
            // Created on first read. CollectGroupingInfo refills it, and ExpandGroupRow removes
            // each entry it applies.
            get { return groupsExpandInfo ?? (groupsExpandInfo = new List<GridGroupingRowInfo>()); }
        }

        public GridControl AttachedGrid { get; set; }

        public void CollectVisualStateInfo()
        {
            if (AttachedGrid != null)
            {
                CollectGroupingInfo();
            }
        }

        public void RestoreVisualState()
        {
            if (AttachedGrid != null)
            {
                ApplyGroupingInfo();
            }
        }

        private void CollectGroupingInfo()
        {
            // With no grouping, the previously saved info is kept rather than cleared.
            if (AttachedGrid.GroupCount == 0)
            {
                return;
            }

            GroupsExpandInfo.Clear();
            // DevExpress group rows have negative handles starting at -1, so the loop counts down
            // until the first invalid handle. Only level-0 rows are taken here; nested groups come
            // from the recursion in GetGroupInfo.
            for (int rowHandle = -1; rowHandle > int.MinValue; rowHandle--)
            {
                if (!AttachedGrid.IsValidRowHandle(rowHandle))
                {
                    break;
                }

                if (AttachedGrid.GetRowLevelByRowHandle(rowHandle) == 0)
                {
                    GroupsExpandInfo.Add(GetGroupInfo(rowHandle));
                }
            }
        }

        private void ApplyGroupingInfo()
        {
            if (AttachedGrid.GroupCount == 0)
            {
                return;
            }

            for (int rowHandle = -1; rowHandle > int.MinValue; rowHandle--)
            {
                if (!AttachedGrid.IsValidRowHandle(rowHandle))
                {
                    break;
                }

                if (AttachedGrid.GetRowLevelByRowHandle(rowHandle) == 0)
                {
                    ExpandGroupRow(rowHandle, GroupsExpandInfo);
                }
            }
        }

        private GridGroupingRowInfo GetGroupInfo(int rowHandle)
        {
            GridGroupingRowInfo groupInfo = new GridGroupingRowInfo()
            {
                Value = AttachedGrid.GetGroupRowValue(rowHandle),
                IsExpanded = AttachedGrid.IsGroupRowExpanded(rowHandle)
            };

            // Only child rows that are themselves groups are recorded, so data rows never enter
            // the tree.
            for (int index = 0; index < AttachedGrid.GetChildRowCount(rowHandle); index++)
            {
                int childHandle = AttachedGrid.GetChildRowHandle(rowHandle, index);
                if (AttachedGrid.IsGroupRowHandle(childHandle))
                {
                    groupInfo.Children.Add(GetGroupInfo(childHandle));
                }
            }

            return groupInfo;
        }

        private void ExpandGroupRow(int rowHandle, List<GridGroupingRowInfo> infoList)
        {
            object value = AttachedGrid.GetGroupRowValue(rowHandle);
            // Entries are matched with Equals on the group value. A saved null value never
            // matches, and with duplicate values the first entry wins.
            GridGroupingRowInfo groupInfo =
                infoList.Find(i => i.Value != null && i.Value.Equals(value));

            if (groupInfo == null)
            {
                return;
            }

            if (groupInfo.IsExpanded)
            {
                AttachedGrid.ExpandGroupRow(rowHandle);
            }
            else
            {
                AttachedGrid.CollapseGroupRow(rowHandle);
            }

            for (int index = 0; index < AttachedGrid.GetChildRowCount(rowHandle); index++)
            {
                int childHandle = AttachedGrid.GetChildRowHandle(rowHandle, index);
                if (AttachedGrid.IsGroupRowHandle(childHandle))
                {
                    ExpandGroupRow(childHandle, groupInfo.Children);
                }
            }

            // Removing the entry means a second restore without a new collect leaves these rows
            // untouched. Entries for groups that no longer exist stay in the list.
            infoList.Remove(groupInfo);
        }

        public object GetRowObjectUnderMouse(MouseButtonEventArgs e)
        {
            // Unlike the other public methods, this one needs AttachedGrid set. It returns null
            // for clicks off any row or on a group row.
            int rowHandle = AttachedGrid.View.GetRowHandleByMouseEventArgs(e);
            if (rowHandle == GridControl.InvalidRowHandle)
            {
                return null;
            }

            if (AttachedGrid.IsGroupRowHandle(rowHandle))
            {
                return null;
            }

            return AttachedGrid.GetRow(rowHandle);
        }
    }
}
