/*
 * Pairs a compared value and its difference flag, which the base class handles, with the IRuleData
 * the value was taken from.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Annotations;
using Melnotro.ConstraintsManager.UI.Models.Events;
using Melnotro.ConstraintsManager.UI.Models.Rules;
using Melnotro.ConstraintsManager.Infrastructure.DataModel;

namespace Melnotro.ConstraintsManager.UI.Models.Design
{
    public class DesignCompareValueModel : CompareValueModel
    {
        public DesignCompareValueModel(object value, bool isDifferent, IRuleData data) : base(value, isDifferent)
        {
            Data = data;
        }

        public IRuleData Data { get; }
    }
}
