/*
 * Reorders rule types within one group on drop. The dragged type is moved before or after the item
 * under the cursor, every item in the group is renumbered from 0 through OrderInGroup, and OnDrop
 * is raised. A drop is ignored when there is no drag data, no target item or group, a class type
 * different from the target group's name, or an insert position other than before or after.
 */
using Melnotro.Controls.Wpf.DragDropSupport;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.ConstraintsManager.UI.Models.Advanced
{
    public class RuleTypeDropHandlerModel : DefaultDropHandler
    {
        public event EventHandler OnDrop;

        public override void Drop(IDropInfo dropInfo)
        {
            if (dropInfo?.DragInfo == null)
                return;

            // Here source is the item under the cursor and target is the dragged item.
            var source = dropInfo.TargetItem as AdvancedRuleTypeModel;
            if (source == null || dropInfo.TargetGroup == null)
                return;

            var target = dropInfo.DragInfo.Data as AdvancedRuleTypeModel;
            // object.Equals compares the boxed RuleClassType with the group's Name, so they match
            // only when they have the same type and value.
            if (target == null || !object.Equals(target.RuleClassType, dropInfo.TargetGroup.Name)) //don't allow drag between groups
                return;

            // Clears the center flag so only a plain Before or After position reaches the switch.
            var targetItem = dropInfo.InsertPosition & ~RelativeInsertPosition.TargetItemCenter;

            var newGroupSourceFirst = dropInfo.TargetGroup.Items.OfType<AdvancedRuleTypeModel>().ToList();

            int targetIndex = newGroupSourceFirst.IndexOf(source);
            // Anchor insert index to target item (if any) 
            targetIndex = targetIndex == -1 ? 0 : targetIndex;

            // For example, with [A,B,C,D], dragging A (index 0) after C (index 2): removing A
            // makes C's index 1, and inserting at 2 gives [B,C,A,D].
            int draggedIndex = newGroupSourceFirst.IndexOf(target);
            newGroupSourceFirst.Remove(target);
            if (draggedIndex >= 0 && draggedIndex < targetIndex)
                targetIndex--;

            switch (targetItem)
            {
                case RelativeInsertPosition.BeforeTargetItem:
                    newGroupSourceFirst.Insert(targetIndex, target);
                    break;
                case RelativeInsertPosition.AfterTargetItem:
                    newGroupSourceFirst.Insert(targetIndex + 1, target);
                    break;
                default:
                    return;
            }

            // Renumbering overwrites every OrderInGroup in the group, and Position then adds
            // GroupOrder.
            for (var i = 0; i < newGroupSourceFirst.Count; i++)
                newGroupSourceFirst[i].OrderInGroup = i;

            OnDrop?.Invoke(this, System.EventArgs.Empty);
        }
    }
}
