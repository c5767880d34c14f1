/*
 * Read-only contract pairing a display string and an emptiness flag with a BaseRule.
 */
using Melnotro.ConstraintsManager.UI.Models.Rules;

namespace Melnotro.ConstraintsManager.UI.Models.Presenters
{
    public interface IDisplayValue
    {
        string Value { get; }
        BaseRule Rule { get; }
        bool IsEmpty { get; }
    }
}
