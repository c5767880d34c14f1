/*
 * Turns navigation requests into events for views to handle and keeps registered navigable objects
 * in step with undo and redo. The string overloads read an Identity GUID from a DXP parameter list
 * and find the matching constraint or rule in the document. They choose the Design view for
 * non-custom scope groups and the Advanced view for custom ones, then raise the same events as the
 * typed overloads. The constructor subscribes to the document context's transaction-started event.
 * From then on, each regular transaction records, for every registered object, a snapshot and a
 * command that navigates back to it during an undo or redo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.UI.Models;
using Melnotro.ConstraintsManager.UI.Models.Rules;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Interfaces;

namespace Melnotro.ConstraintsManager.UI.Services
{
    public class NavigationService : INavigationService
    {
        private readonly IConstraintDocument document;

        /// <summary>
        /// Read through the document on each access, so it always reflects the document's current
        /// context.
        /// </summary>
        private IDocumentContext DocumentContext => this.document.DocumentContext;

        /// <summary>
        /// Objects whose position is snapshotted at the start of every regular transaction; their
        /// snapshot commands run in registration order.
        /// </summary>
        private readonly List<INavigableObject> navigableObjects = new List<INavigableObject>();

        public NavigationService(IConstraintDocument document)
        {
            this.document = document;
            this.DocumentContext.OnCommandTransactionStarted += this.CommandTransactionStartedHandler;
        }

        public event EventHandler<NavigateToPageEventArgs> OnPageNavigation;
        public event EventHandler<NavigateToConstraintEventArgs> OnConstraintNavigation;
        public event EventHandler<NavigateToRuleEventArgs> OnRuleNavigation;

        public ScopeGroupType? StartupGroup { get; set; }
        public void NavigateToPage(ConstraintsViewType viewType, ScopeGroupType? scopeGroupType = null)
        {
            // Each event is raised only when a handler is attached; otherwise the request has no
            // effect.
            this.OnPageNavigation?.Invoke(this, new NavigateToPageEventArgs(viewType, scopeGroupType));
        }

        public void NavigateToConstraint(ConstraintsViewType viewType, ScopeGroupType scopeGroupType, string constraintName, bool isClass)
        {
            OnConstraintNavigation?.Invoke(this,
                new NavigateToConstraintEventArgs(viewType, scopeGroupType, constraintName,
                    isClass));
        }

        public void NavigateToRule(ConstraintsViewType viewType, BaseRule rule, string propertyName, IRuleData ruleData)
        {
            this.OnRuleNavigation?.Invoke(this, new NavigateToRuleEventArgs(viewType, rule, propertyName, ruleData));
        }

        public void NavigateToRule(ConstraintsViewType viewType, string ruleName, string propertyName, IRuleData ruleData)
        {
            this.OnRuleNavigation?.Invoke(this, new NavigateToRuleEventArgs(viewType, ruleName, propertyName, ruleData));
        }

        /// <summary>
        /// Parses the parameter string for an Identity parameter.
        /// </summary>
        /// <param name="parameters">String representation of the DXP property list.</param>
        /// <param name="identity">The GUID value located inside the identity parameter or an empty GUID if a value does
        /// not exist.</param>
        /// <returns>True if the parameters contain a valid identity parameter.</returns>
        private bool GetIdentity(string parameters, out Guid identity)
        {
            identity = Guid.Empty;
            if (string.IsNullOrEmpty(parameters))
            {
                return false;
            }

            DXP.ParameterList parameterList = new DXP.ParameterList(parameters);
            DXP.Parameter identityParameter = parameterList.FindParameter("Identity");
            if (identityParameter == null)
            {
                return false;
            }

            // On a malformed value TryParse returns false and leaves identity as Guid.Empty.
            return Guid.TryParse(identityParameter.Value, out identity);
        }

        public void NavigateToDesignConstraints(string[] names, bool isClass, ScopeGroupType type)
        {
            // Passes the whole name list and sets createIfNotExist to true, unlike the single-name
            // overload.
            OnConstraintNavigation?.Invoke(this,
                new NavigateToConstraintEventArgs(ConstraintsViewType.Design, type, names,
                    isClass, true));
        }

        public void NavigateToConstraint(string parameters)
        {
            // A missing identity or an unmatched constraint ends the call without raising an
            // event.
            if (!GetIdentity(parameters, out Guid ruleDataIdentity))
            {
                return;
            }

            IConstraintData constraint = this.document.Constraints.FirstOrDefault(c => c.Identity == ruleDataIdentity);
            if (constraint == null)
            {
                return;
            }

            IScopeGroupData scopeGroup = constraint.ScopeGroup;
            ConstraintsViewType viewType = GetConstraintsViewTypeByScopeGroup(scopeGroup);

            // The scope group's name serves as the constraint name.
            this.NavigateToConstraint(viewType, scopeGroup.GroupType, scopeGroup.Name, scopeGroup.IsClass);
        }

        public bool CanNavigateToConstraint(string parameters)
        {
            // Only checks for a non-empty string; whether the identity parses or matches anything
            // is settled in NavigateToConstraint.
            return !string.IsNullOrEmpty(parameters);
        }

        public void NavigateToRule(string parameters)
        {
            if (!GetIdentity(parameters, out Guid ruleDataIdentity))
            {
                return;
            }

            IRuleData rule = this.document.AllRulesFlatList.FirstOrDefault(r => r.Identity == ruleDataIdentity);
            if (rule == null)
            {
                return;
            }

            // The owning constraint is looked for among the constraints first, then among the
            // constraint sets treated as constraint data.
            IConstraintData constraint = this.document.Constraints.FirstOrDefault(c => c.Rules.Contains(rule));
            constraint ??= this.document.ConstraintSets.FirstOrDefault(c => ((IConstraintData)c).Rules.Contains(rule));

            IConstraintData constraintData = constraint;
            if (constraintData == null)
            {
                return;
            }

            IScopeGroupData scopeGroup = constraintData.ScopeGroup;
            ConstraintsViewType viewType = GetConstraintsViewTypeByScopeGroup(scopeGroup);

            this.NavigateToConstraint(viewType, scopeGroup.GroupType, scopeGroup.Name, scopeGroup.IsClass);
            // The constraint event is raised before the rule event. The rule is named by its rule
            // type's display value, the same form DocumentDefaultsService maps back in
            // GetRuleTypeByRuleName.
            this.NavigateToRule(viewType, EnumHelper.GetDisplayValue(rule.RuleType), null, rule);
        }

        private ConstraintsViewType GetConstraintsViewTypeByScopeGroup(IScopeGroupData scopeGroup)
        {
            if (!scopeGroup.IsCustom)
            {
                return ConstraintsViewType.Design;
            }

            return ConstraintsViewType.Advanced;
        }

        public bool CanNavigateToRule(string parameters)
        {
            return !string.IsNullOrEmpty(parameters);
        }

        /// <summary>
        /// There is no duplicate check, so an object registered twice gets two snapshot commands
        /// per transaction.
        /// </summary>
        public void RegisterNavigableObject(INavigableObject navigableObject)
        {
            this.navigableObjects.Add(navigableObject);
        }

        public void UnregisterNavigableObject(INavigableObject navigableObject)
        {
            this.navigableObjects.Remove(navigableObject);
        }

        private void NavigateOnUndoRedo(INavigableObject navigableObject, NavigationObject navigationObject)
        {
            // Navigation happens only when the command runs inside an undo or redo transaction; in
            // any other kind, including the regular one, it does nothing.
            if (this.document.DocumentContext.CommandContext.TransactionKind == TransactionKind.Undo ||
                this.document.DocumentContext.CommandContext.TransactionKind == TransactionKind.Redo)
            {
                navigableObject.Navigate(navigationObject);
            }
        }

        private void CommandTransactionStartedHandler(Melnotro.Infrastructure.Interfaces.IDocumentContext sender, CommandTransactionEventArgs args)
        {
            // Only regular transactions record snapshots; undo, redo and any other kind return
            // here.
            if (args.TransactionKind != TransactionKind.Regular)
            {
                return;
            }

            foreach (INavigableObject navigableObject in this.navigableObjects)
            {
                // The snapshot is taken at transaction start and captured in the closure together
                // with its object, so the command navigates to that captured state.
                NavigationObject navigationObject = navigableObject.GetNavigationObject();
                ICommand navigateCommand = new BeforeCommitCommand<NavigationService>(this,
                    obj => obj.NavigateOnUndoRedo(navigableObject, navigationObject));

                // Executed through the command context of the transaction that has just started.
                this.DocumentContext.CommandContext.Execute(navigateCommand);
            }
        }
    }
}
