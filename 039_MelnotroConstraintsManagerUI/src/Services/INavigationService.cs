/*
 * Navigation contract for the constraints UI: callers go to a page, a constraint or a rule. It
 * declares one event for each target, each with its own event-args type. Navigable objects are
 * registered and unregistered explicitly. The string-parameter overloads for constraints and rules
 * each come with a Can check, so a command can test the same string before acting.
 */
using System;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.UI.Models;
using Melnotro.ConstraintsManager.UI.Models.Rules;

namespace Melnotro.ConstraintsManager.UI.Services
{
    public interface INavigationService
    {
        event EventHandler<NavigateToPageEventArgs> OnPageNavigation;
        event EventHandler<NavigateToConstraintEventArgs> OnConstraintNavigation;
        event EventHandler<NavigateToRuleEventArgs> OnRuleNavigation;

        /// <summary>
        /// Nullable, so no startup scope group may be set.
        /// </summary>
        ScopeGroupType? StartupGroup { get; set; }

        /// <summary>
        /// Omitting scopeGroupType passes null, leaving the page's scope group unspecified.
        /// </summary>
        void NavigateToPage(ConstraintsViewType viewType, ScopeGroupType? scopeGroupType = null);

        void NavigateToConstraint(ConstraintsViewType viewType, ScopeGroupType scopeGroupType, string constraintName, bool isClass);

        /// <summary>
        /// Navigate to rule
        /// </summary>
        /// <param name="viewType"></param>
        /// <param name="rule"></param>
        /// <param name="propertyName"></param>
        /// <param name="ruleData"></param>
        void NavigateToRule(ConstraintsViewType viewType, BaseRule rule, string propertyName, IRuleData ruleData = null);

        /// <summary>
        /// Register navigable object
        /// </summary>
        /// <param name="navigableObject"></param>
        void RegisterNavigableObject(INavigableObject navigableObject);

        /// <summary>
        /// Unregister navigable object
        /// </summary>
        /// <param name="navigableObject"></param>
        void UnregisterNavigableObject(INavigableObject navigableObject);

        /// <summary>
        /// Takes several constraint names at once, and the single isClass flag and scope type apply
        /// to all of them.
        /// </summary>
        void NavigateToDesignConstraints(string[] names, bool isClass, ScopeGroupType type);

        /// <summary>
        /// Navigate to constraint
        /// </summary>
        /// <param name="parameters"></param>
        void NavigateToConstraint(string parameters);

        /// <summary>
        /// Takes the same parameters string as the NavigateToConstraint(string) overload, so a
        /// command can check it before navigating.
        /// </summary>
        bool CanNavigateToConstraint(string parameters);

        /// <summary>
        /// The string overload's companion check is CanNavigateToRule, which takes the same
        /// parameters string.
        /// </summary>
        void NavigateToRule(string parameters);
        bool CanNavigateToRule(string parameters);
    }
}
