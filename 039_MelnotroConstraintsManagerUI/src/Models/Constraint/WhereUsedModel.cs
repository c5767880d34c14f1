/*
 * Describes one place where a constraint is used: a name, its scope group type and whether it is a
 * class. The group label is the scope group's display value, with the class-type resource text
 * appended for classes. The sort index is the enum's numeric value. Setters raise change
 * notifications but do not rebuild Group or SortIndex from the new values.
 */
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Infrastructure.Models;
using Melnotro.ConstraintsManager.UI.Properties;

namespace Melnotro.ConstraintsManager.UI.Models.Constraint
{
    public class WhereUsedModel : EntityModel
    {
        private string group;
        private string name;
        private ScopeGroupType groupType;
        private bool isClass;

        public WhereUsedModel(string name, bool isClass, ScopeGroupType groupType)
        {
            this.isClass = isClass;
            this.name = name;
            this.groupType = groupType;

            SortIndex = (int)groupType;

            group = groupType.GetDisplayValue();
            if (isClass)
            {
                group += $" {Resources.ConstraintsType_ClassType}";
            }
        }

        public int SortIndex { get; set; }

        public ScopeGroupType GroupType
        {
            get => groupType;
            set => Set(ref groupType, value);
        }

        public string Group
        {
            get => group;
            set => Set(ref group, value);
        }

        public bool IsClass
        {
            get => isClass;
            set => Set(ref isClass, value);
        }

        public string Name
        {
            get => name;
            set => Set(ref name, value);
        }
    }
}
