/*
 * Holds one rule data's name, whether it is a constraint profile, and the overview properties
 * built for it, for display in the rule overview.
 */
using System.Collections.Generic;
using Melnotro.Controls.Wpf;

namespace Melnotro.ConstraintsManager.UI.ViewModels
{
    public class OverviewRuleDataConstraint : NotifyPropertyChangedBase
    {
        public OverviewRuleDataConstraint(string name, bool isConstraintProfile, IEnumerable<OverviewRuleDataConstraintProperty> properties)
        {
            Name = name;
            IsConstraintProfile = isConstraintProfile;
            // The properties are copied into a new list, so later changes to the source sequence
            // are not seen here.
            Properties = new List<OverviewRuleDataConstraintProperty>(properties);
        }

        public string Name { get; }

        public bool IsConstraintProfile { get; }

        public ICollection<OverviewRuleDataConstraintProperty> Properties { get; }
    }
}
