/*
 * Groups parameter changes that share a name, object kind, change kind and identical property
 * changes into one ChangesGroup. The dictionary lives as long as the assigner, so items passed
 * through one instance share groups across calls.
 */
using System.Collections.Generic;
using System.Text;
using TeldeZa.Contracts.Report;
using TeldeZa.Helpers;
using RT_Workspace;
namespace TeldeZa.LogicalChangesReport
{
    public class GroupAssigner
    {
        private readonly Dictionary<string, ChangesGroup> groups = new Dictionary<string, ChangesGroup>();

        private string PropertyChangeToStr(ObjectChanges changes, ChangedProperty p)
        {
            // The property id, old value and new value are joined with '|' into one line of the
            // group key.
            return $"{p.PropertyId.ToString()}|{p.OldValue}|{p.NewValue}";
        }

        private string GetFullGroupKey(string groupKey, ObjectChanges changes)
        {
            StringBuilder stringBuilder = new StringBuilder();
            // Each part goes on its own line, and changed properties are appended in their stored
            // order, so the same changes in another order give a different key.
            stringBuilder.AppendLine(groupKey);
            stringBuilder.AppendLine(changes.ObjectKindStr);
            stringBuilder.AppendLine(changes.ChangesKind.ToString());
            foreach(ChangedProperty changedProperty in changes.ChangedProperties)
                stringBuilder.AppendLine(PropertyChangeToStr(changes, changedProperty));
            return stringBuilder.ToString();
        }

        public void AssignGroup(ObjectChanges changes)
        {
            // Items that are not parameters, or parameters without a name, keep whatever
            // ChangesGroup they already had.
            if (changes.ObjectKind != TWorkspaceObjectId.eIdParameter)
                return;
            var groupKey = DiffHelper.GetPropertyValue(changes.AnyObject, DmObjectProperty.Name);
            ChangesGroup group;
            if (string.IsNullOrEmpty(groupKey))
                return;
            string fullGroupKey = GetFullGroupKey(groupKey, changes);
            if (!groups.TryGetValue(fullGroupKey, out group))
            {
                // The group is labelled with the bare name but keyed by the full key, so several
                // groups can share one label.
                group = new ChangesGroup(groupKey, null);
                groups.Add(fullGroupKey, group);
            }
            changes.ChangesGroup = group;
        }
    }
}
