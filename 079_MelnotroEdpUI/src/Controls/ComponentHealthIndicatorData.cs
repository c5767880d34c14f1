using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.UI.Controls.ComponentHealth;

namespace Melnotro.Edp.UI.Controls
{
    /// <summary>
    /// What a ComponentHealthIndicator's template shows: the areas with issues and how many issues
    /// they hold. Its popup button runs PopupButtonCommand, which raises PopupButtonPressed.
    /// </summary>
    internal class ComponentHealthIndicatorData : NotifyPropertyChangedBase
    {
        private IList<ComponentIssuesInfo> areas = new ComponentIssuesInfo[0];
        private int issueCount;

        public ComponentHealthIndicatorData()
        {
            PopupButtonCommand = new SimpleCommand(() => PopupButtonPressed?.Invoke(this, EventArgs.Empty));
        }

        public event EventHandler PopupButtonPressed;

        public ICommand PopupButtonCommand { get; }

        public IList<ComponentIssuesInfo> Areas { get => areas; private set => Set(ref areas, value); }

        public int IssueCount { get => issueCount; private set => SetAndNotifyChangedProperties(ref issueCount, value, nameof(IssueCount), nameof(HasIssues)); }

        public bool HasIssues => IssueCount > 0;

        /// <summary>
        /// A null list (no health data for the component) shows as no issues.
        /// </summary>
        public void Update(IList<ComponentIssuesInfo> componentIssues)
        {
            Areas = componentIssues?.ToArray() ?? new ComponentIssuesInfo[0];
            IssueCount = Areas.Sum(area => area.Issues?.Count ?? 0);
        }
    }
}
