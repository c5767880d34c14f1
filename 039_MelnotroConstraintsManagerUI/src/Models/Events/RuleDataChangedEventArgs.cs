/*
 * Event data with a fixed IRuleData plus two settable values, PropertyName and SetAsCurrent, which
 * stay null and false until assigned.
 */
using Melnotro.ConstraintsManager.Abstractions;

namespace Melnotro.ConstraintsManager.UI.Models.Events
{
    public class RuleDataChangedEventArgs : System.EventArgs
    {
        public RuleDataChangedEventArgs(IRuleData ruleData)
        {
            RuleData = ruleData;
        }

        public IRuleData RuleData { get; }
        public string PropertyName { get; set; }
        public bool SetAsCurrent { get; set; }
    }
}
