/*
 * A PropertyChange subtype that adds nothing and only forwards name and value.
 */
using Melnotro.ConstraintsManager.Infrastructure.EventArgs;

namespace Melnotro.ConstraintsManager.UI.Models.Events
{
    public class RuleChange : PropertyChange
    {
        public RuleChange(string propertyName, object newValue) : base(propertyName, newValue)
        {
        }
    }
}
