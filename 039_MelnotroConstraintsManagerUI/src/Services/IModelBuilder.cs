/*
 * Builds change-notifying models from a constraint document, optionally for one rule type. It also
 * supplies default rule collections, with or without a current constraint.
 */
using System.Collections.Generic;
using Melnotro.Controls.Wpf;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.UI.Models.Rules;

namespace Melnotro.ConstraintsManager.UI.Services
{
    /// <summary>
    /// Covariant out T lets a builder of a derived model type stand in for a builder of its base
    /// type.
    /// </summary>
    public interface IModelBuilder<out T> where T : NotifyPropertyChangedBase
    {
        IEnumerable<T> Build(IConstraintDocument document);
        IEnumerable<T> Build(IConstraintDocument document, RuleType ruleType);

        IEnumerable<BaseRule> GetDefaultRuleCollection();
        IEnumerable<BaseRule> GetDefaultRuleCollection(IConstraintData currentConstraint);
        IEnumerable<BaseRule> GetDefaultRuleCollection(IConstraintData currentConstraint, bool createDataModel);
    }
}
