using Melnotro.Controls.Wpf;
using RT_PCB;

namespace Melnotro.PCB.DocumentViews.RulesAndViolationsPanel.Models
{
    /// <summary>
    /// A row of the rule classes grid: a rule kind and the board's rules of it (no kind: the board
    /// itself, all rules).
    /// </summary>
    public class RuleClass : NotifyPropertyChangedBase
    {
        public TRuleKind? RuleKind { get; set; }

        public object Data { get; set; }

        /// <summary>The row's name: its rule kind's, or "All Rules" for the board row.</summary>
        public string Name => RuleKind?.ToString() ?? "All Rules";
    }
}
