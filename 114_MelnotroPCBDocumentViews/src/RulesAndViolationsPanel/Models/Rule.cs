using Melnotro.Controls.Wpf;
using RT_PCB;

namespace Melnotro.PCB.DocumentViews.RulesAndViolationsPanel.Models
{
    /// <summary>
    /// A row of the rules grid: the host's rule, its name, scope, attributes, rule set and priority
    /// (filled by the panel, which then tells the grid all changed at once).
    /// </summary>
    public class Rule : NotifyPropertyChangedBase, IExplicitPropertyChanged
    {
        public IPCB_Rule Data { get; set; }

        public string Name { get; set; }

        public string Scope { get; set; }

        public string Attributes { get; set; }

        public string RuleSetName { get; set; }

        public bool RuleSetEnabled { get; set; }

        public int Priority { get; set; }
    }
}
