/*
 * Base editor for rule data of type T that links rules to a constraint editor, edits scope parts
 * and scope data through commands, and spreads property changes to templated rules. Rule add and
 * remove calls go to a ConstraintEditor assigned once before use. Scope edits gather steps into
 * one MultiCommand that CommandContext runs only when it holds at least one step. SetProperty
 * wraps the base change and the templated-rule updates in one EditingService transaction.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Implementation.Scopes;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Commands.Types;
using System.Linq.Expressions;

namespace Melnotro.ConstraintsManager.Editing.RuleEditing
{
    public class RuleEditor<T> : Editor<T>, IRuleEditor where T : BaseRuleData
    {
        private IConstraintEditor? constraintEditor;
        public RuleEditor(IEditingService editingService)
            : base(editingService)
        {
        }

        /// <summary>
        /// Assign-once: setting the same instance is ignored, replacing one non-null editor with
        /// another throws, and null may be assigned. The getter may return null; the rule methods
        /// call CheckConstraintEditor first.
        /// </summary>
        public IConstraintEditor ConstraintEditor
        {
            get => constraintEditor!;
            set
            {
                if(ReferenceEquals(constraintEditor, value))
                    return;

                if (constraintEditor != null && value != null)
                    throw new Exception("ConstraintEditor is already initialized.");

                constraintEditor = value;
            }
        }

        protected void CheckConstraintEditor()
        {
            if(constraintEditor == null)
                throw new Exception("ConstraintEditor is not initialized.");
        }

        public void AddRuleToConstraint(IRuleData rule, OperationTag? tag = null)
        {
            CheckConstraintEditor();
            ConstraintEditor!.AddRule(rule, tag);
        }

        public void RemoveRuleFromConstraint(IRuleData rule, OperationTag? tag = null)
        {
            CheckConstraintEditor();
            ConstraintEditor!.RemoveRule(rule, tag);
        }

        /// <summary>
        /// All steps are decided from the rule's state before any runs. Example: a rule whose Layer
        /// part holds only the default layer scope, given layer L1, gets one step removing the
        /// default and one adding L1; no ScopeParts step, since the Layer part exists.
        /// </summary>
        public void AddScopePart(IRuleData rule, IScopeData scope)
        {
            MultiCommand command = new();
            ScopeType type = scope.Type;
            if (!rule.ContainsScopePart(type))
            {
                // Each command gets both the add and remove delegate, the operation to perform and
                // the name of the changed collection.
                command.AddCommand(new AddOrRemoveCommand<IRuleData, ScopeType>(rule,
                    type,
                    AddOrRemoveOperation.Add,
                    delegate (IRuleData r, ScopeType st)
                    {
                        r.AddScopePart(st);
                    },
                    delegate (IRuleData r, ScopeType st)
                    {
                        r.RemoveScopePart(st);
                    },
                    "ScopeParts"));
            }

            // A specific layer scope displaces the default layer scope; adding the default itself
            // leaves it in place.
            if (type == ScopeType.Layer && !object.Equals(scope, ScopeData.GetDefaultScopeData(ScopeType.Layer))
                && rule.ContainsScopeData(type, ScopeData.GetDefaultScopeData(ScopeType.Layer)))
            {
                IScopeData defaultScopeData = ScopeData.GetDefaultScopeData(ScopeType.Layer);
                command.AddCommand(new AddOrRemoveCommand<IRuleData, IScopeData>(rule,
                    defaultScopeData,
                    AddOrRemoveOperation.Remove,
                    delegate (IRuleData r, IScopeData sd)
                    {
                        r.AddScopeData(type, sd);
                    },
                    delegate (IRuleData r, IScopeData sd)
                    {
                        r.RemoveScopeData(type, sd);
                    },
                    "ScopesData"));
            }

            // A repeated call with the same scope adds no steps, so nothing is executed.
            if (!rule.ContainsScopeData(type, scope))
            {
                command.AddCommand(new AddOrRemoveCommand<IRuleData, IScopeData>(rule,
                    scope,
                    AddOrRemoveOperation.Add,
                    delegate (IRuleData r, IScopeData sd)
                    {
                        r.AddScopeData(type, sd);
                    },
                    delegate (IRuleData r, IScopeData sd)
                    {
                        r.RemoveScopeData(type, sd);
                    },
                    "ScopesData"));
            }

            if (!command.IsEmpty)
            {
                CommandContext.Execute(command);
            }
        }

        /// <summary>
        /// Returns without change when the rule has no entry for the scope's type.
        /// </summary>
        public void RemoveScopePart(IRuleData rule, IScopeData scope)
        {
            ScopeType type = scope.Type;
            if (!rule.ScopeParts.TryGetValue(type, out var scopeParts))
            {
                return;
            }

            MultiCommand command = new();
            // Changes the list stored in ScopeParts for the type, reported under the name Values.
            command.AddCommand(new PropertyChangeCollectionCommand<IRuleData, List<IScopeData>, IScopeData>(rule,
                "Values",
                scopeParts,
                scope,
                AddOrRemoveOperation.Remove,
                delegate (List<IScopeData> s, IScopeData i)
                {
                    s.Add(i);
                },
                delegate (List<IScopeData> s, IScopeData i)
                {
                    s.Remove(i);
                }
            ));

            // The count is read while the command is built, before the removal runs; if the Layer
            // list is empty then, adding the default layer scope to that list is queued.
            if (type == ScopeType.Layer && rule.ScopeParts[ScopeType.Layer].Count == 0)
            {
                ScopeData defaultScopeData = ScopeData.GetDefaultScopeData(ScopeType.Layer);
                command.AddCommand(new PropertyChangeCollectionCommand<IRuleData, List<IScopeData>, IScopeData>(rule,
                    "Values",
                    scopeParts,
                    defaultScopeData,
                    AddOrRemoveOperation.Add,
                    delegate (List<IScopeData> s, IScopeData i)
                    {
                        s.Add(i);
                    },
                    delegate (List<IScopeData> s, IScopeData i)
                    {
                        s.Remove(i);
                    }
                ));
            }

            if (!command.IsEmpty)
            {
                CommandContext.Execute(command);
            }
        }

        /// <summary>
        /// Repeats a change on each templated rule of obj, which must be a T or reading
        /// TemplatedRules throws. SetProperty is virtual, so each templated rule goes through the
        /// most derived override and updates its own templated rules in turn.
        /// </summary>
        protected void UpdateTemplatedRules<TObject, TProperty>(TObject obj, TProperty value, Expression<Func<TObject, TProperty>> expression) where TObject : class
        {
            // Callers must be inside a transaction, as SetProperty's DoInTransaction provides.
            EditingService.CheckTransaction();
            foreach (var templatedRule in (obj as T)!.TemplatedRules)
            {
                var templatedObj = templatedRule as TObject;
                SetProperty(templatedObj!, value, expression);
            }
        }
        /// <summary>
        /// Templated rules are updated only when the base change returns true.
        /// </summary>
        public override bool SetProperty<TObject, TProperty>(TObject obj, TProperty value, Expression<Func<TObject, TProperty>> expression, OperationTag? tag = null)
        {
            return EditingService.DoInTransaction(() =>
            {
                var result = base.SetProperty(obj, value, expression, tag);
                if(result)
                {
                    UpdateTemplatedRules(obj, value, expression);
                }
                return result;
            });
        }
    }
}
