/*
 * Four grids: rule classes, rules, violations and waived violations.
 */
namespace Melnotro.PCB.DocumentViews.RulesAndViolationsPanel.Models
{
    public enum GridTypes
    {
        RuleClasses,
        Rules,
        Violations,
        WaivedViolations
    }
}
