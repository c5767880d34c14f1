/*
 * Rule contract exposing one read-write scope value, MeasureTo.
 */
using Melnotro.ConstraintsManager.Abstractions.DataModel;

namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    public interface IBinaryRule
    {
        IScopeData MeasureTo { get; set; }
    }
}
