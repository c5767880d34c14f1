/*
 * Keeps a typed, observable list of rule data records of type T and tracks one of them as the
 * current record. Property reads go through compiled expression getters, cached by the name of the
 * calling property. Property writes first raise a cancellable rule-changing event. They then run
 * any actions the handlers attached, together with the setter, inside one editing-service
 * transaction. Adding, inserting, removing and clearing records update the typed list first and
 * the base class second. When the current record changes, the property-change listener moves from
 * the old record to the new one, and each incoming message is re-raised as property notifications
 * on the rule.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Editing;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Implementation.Constraints;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.UI.Models.Constraints;
using Melnotro.ConstraintsManager.UI.Models.Events;
using Melnotro.ConstraintsManager.UI.Services;
using Melnotro.ConstraintsManager.UI.ViewModels;
using Melnotro.ConstraintsManager.UI.Views;
using Melnotro.Controls.Wpf;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.Messages;
using DevExpress.Data.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Threading;
using Melnotro.ConstraintsManager.UI.Services.Implementation;
using Melnotro.ConstraintsManager.Implementation.State;

namespace Melnotro.ConstraintsManager.UI.Models.Rules
{
    public abstract class BaseRule<T>: BaseRule where T: BaseRuleData, new()
    {
        /// <summary>
        /// Maps a caller member name to its compiled getter and is shared by GetPropertyValue and
        /// GetPropertyValues. The first read for a name stores the delegate, and later reads for
        /// that name reuse it whatever expression they pass.
        /// </summary>
        private readonly Dictionary<string, Delegate> propertyToDataGetterMap = new Dictionary<string, Delegate>();
        /// <summary>
        /// Computed once in the constructor from a fresh T, so GetRuleType works even when there
        /// are no records.
        /// </summary>
        private readonly RuleType ruleType;
        /// <summary>
        /// Created on first Editor access. While EditingService is null it stays null, so the next
        /// access tries again.
        /// </summary>
        private IRuleEditor editor;
        
        protected BaseRule()
        {
            RulesData = new ObservableCollectionEx<T>();
            ruleType = GetRuleTypeByRuleData();
        }

        public override IRuleEditor Editor => editor ?? (editor = (IRuleEditor)EditingService?.CreateEditor<T>());

        public override RuleType GetRuleType() => ruleType;

        public T RuleData
        {
            get => (T)base.RuleData;
            set
            {
                // Assignments made while initializing are dropped entirely.
                if (IsInitializing) return;
                // Null is accepted only when the list is empty. Any other value is taken only if
                // it is already in RulesData, so assigning null or an unlisted record to a
                // non-empty rule leaves the current record unchanged.
                if (RulesData.Count == 0 && value == null)
                {
                    base.RuleData = null;
                    return;
                }

                if (RulesData?.Contains(value) == true) base.RuleData = value;
            } 
        }

        /// <summary>
        /// Replaces all records with the single given record, and null input is ignored.
        /// AddRuleData makes the record current and raises the rule change before base.SetRuleData
        /// runs.
        /// </summary>
        public override void SetRuleData(IRuleData data)
        {
            if (data == null) return;
            RulesDataClear();
            AddRuleData(data);
            base.SetRuleData(data);
            ResetDisplayValues();
        }

        #region Rules Data
        public override bool IsEmpty => RulesData.Count == 0;

        protected T RuleTemplateData
        {
            get => (T)base.RuleTemplateData;
            set => base.RuleTemplateData = value; 
        }

        public ObservableCollectionEx<T> RulesData { get; }

        public override IReadOnlyList<IRuleData> GetRulesData() => RulesData;
        protected override void RulesDataAdd(IRuleData ruleData)
        {
            RulesData.Add((T)ruleData);
            base.RulesDataAdd(ruleData);
        }
        protected override void RulesDataInsert(IRuleData ruleData, int index)
        {
            RulesData.Insert(index, (T)ruleData);
            base.RulesDataInsert(ruleData, index);
        }
        protected override void RulesDataRemove(IRuleData ruleData)
        {
            RulesData.Remove((T)ruleData);
            base.RulesDataRemove(ruleData);
        }
        
        protected override void RulesDataClear()
        {
            RulesData.Clear();
            base.RulesDataClear();
        }
        #endregion
        #region Properties
        #region Property Values, Setters and Changing
        /// <summary>
        /// Returns default when there is no current record. For example, property Foo calling
        /// GetPropertyValue(d =&gt; d.Bar) compiles the expression once and stores it under "Foo".
        /// With an empty caller name the expression is compiled on every call and never cached.
        /// </summary>
        public virtual TValue GetPropertyValue<TValue>(Expression<Func<T, TValue>> expression, [CallerMemberName] string callerName = null)
        {
            if (RuleData == null) return default(TValue);
            if (string.IsNullOrEmpty(callerName)) return expression.Compile().Invoke(RuleData);
            if (propertyToDataGetterMap.ContainsKey(callerName)) return ((Func<T, TValue>) propertyToDataGetterMap[callerName]).Invoke(RuleData);
            var valueGetter = expression.Compile();
            propertyToDataGetterMap.Add(callerName, valueGetter);
            return valueGetter.Invoke(RuleData);
        }
        public virtual TValue[] GetPropertyValues<TValue>(Expression<Func<T, TValue>> expression, [CallerMemberName] string callerName = null)
        {
            // Returns null rather than an empty array when there are no records. Otherwise it
            // returns one value per record in list order, so three records give a three-element
            // array.
            if (RulesData.Count == 0) return null;
            var values = new List<TValue>();
            if (string.IsNullOrEmpty(callerName))
            {
                var valueGetter = expression.Compile();
                values = new List<TValue>(); 
                foreach (var rule in RulesData) values.Add(valueGetter.Invoke(rule));
                return values.ToArray();
            }
            if (propertyToDataGetterMap.ContainsKey(callerName))
            {
                var valuesGetter = (Func<T, TValue>) propertyToDataGetterMap[callerName];
                values = new List<TValue>();
                foreach (var rule in RulesData) values.Add(valuesGetter.Invoke(rule));
                return values.ToArray();
            }
            var compiledGetter = expression.Compile();
            propertyToDataGetterMap.Add(callerName, compiledGetter);
            foreach (var rule in RulesData) values.Add(compiledGetter.Invoke(rule));
            return values.ToArray();
        }

        /// <summary>
        /// True when all values are true or all are false. An empty array gives true because All
        /// holds on an empty sequence, and null gives false.
        /// </summary>
        protected bool AllBoolHaveSameValues(bool[] values) =>
            values != null && (values.All(x => x) || values.All(x => !x));

        /// <summary>
        /// True only for exactly one distinct value, so an empty sequence gives false, unlike the
        /// bool check.
        /// </summary>
        protected bool AllEnumHaveSameValues(IEnumerable<int> values) =>
            values != null && values.Distinct().Count() == 1;

        protected bool IsPropertyEqualsTo<TValue>(T obj, TValue value, Expression<Func<T, TValue>> expression)
        {
            return Editor.IsPropertyEqualsTo(obj, value, expression);
        }

        public TValue GetValueFromNullable<TValue>(object value)
        {
            // Null throws. Any other value is unboxed or cast to TValue.
            if (value == null) throw new ArgumentNullException();
            return (TValue)value;
        }

        /// <summary>
        /// Boxing a nullable with no value yields null, which then throws in the object overload.
        /// </summary>
        public TValue GetValueFromNullable<TValue>(TValue? value) where TValue : struct =>
            GetValueFromNullable<TValue>((object)value);

        protected bool SetProperty<TValue>(T obj, TValue value, Expression<Func<T, TValue>> expression)
        {
            return Editor.SetProperty(obj, value, expression, null);
        }

        /// <summary>
        /// The changing event is raised before the null-record and equality checks, so handlers are
        /// consulted even when the write is later dropped. The result is true only when the editor
        /// reports that the current record was set.
        /// </summary>
        public bool SetPropertyValue<TValue>(Expression<Func<T, TValue>> expression, TValue value, [CallerMemberName] string callerName = null)
        {
            if (string.IsNullOrEmpty(callerName)) return false;
            if (!RaiseRulePropertyValueChanging(callerName, value, out var changingActions)) return false;
            if (RuleData == null) return false;
            if (IsPropertyEqualsTo(RuleData, value, expression)) return false;
            var result = false;
            EditingService.DoInTransaction(() =>
            {
                // Handler actions run in the same transaction, ahead of the set.
                foreach (var action in changingActions) action.Invoke();
                result = SetProperty(RuleData, value, expression);
            });

            return result;            
        }
        
        protected bool RaiseRulePropertyValueChanging(string propertyName, object newValue, out IEnumerable<Action> changingActions)
        {
            var change = new RuleChange(propertyName, newValue);
            var args = new RuleChangingEventArgs(this, change);
            RaiseRuleChanging(args);
            changingActions = args.Actions;
            // On cancel, the property is announced at once and again at Background dispatcher
            // priority, after pending higher-priority work, so listeners re-read the unchanged
            // value. Without a current Application only the immediate notice is sent.
            if (args.Cancel)
            {
                Application.Current?.Dispatcher?.BeginInvoke(new Action(() => OnPropertyChanged(propertyName)), DispatcherPriority.Background);
                OnPropertyChanged(propertyName);
                return false;
            }
            return true;
        }

        protected string FormatScopeData(IScopeData scopeData)
        {
            // Null gives UndefinedValue. Predefined scopes show only their name, and others show
            // the name, a space and the short display text of their scope type.
            if (scopeData == null) return UndefinedValue;
            return scopeData.IsPredefined ? scopeData.Name ?? string.Empty : $"{scopeData.Name} {EnumHelper<ScopeType>.GetDisplayShortValue(scopeData.Type)}";
        }

        protected string FormatScopesData(IRuleData ruleData, ScopeType type)
        {
            // A missing scope type or an empty list gives UndefinedValue. Otherwise the objects
            // are sorted by Name and joined with ", ", with string.Join using each object's
            // ToString.
            if (!ruleData.ScopeParts.ContainsKey(type)) return UndefinedValue;
            List<IScopeData> objects = ruleData.ScopeParts[type];
            if (objects.Count == 0) return UndefinedValue;
            return string.Join(", ", objects.OrderBy(x => x.Name));
        }

        protected bool CompareScopesData(IRuleData ruleData1, IRuleData ruleData2, ScopeType type)
        {
            // Compares formatted strings, so a missing scope type and an empty list both format to
            // UndefinedValue and count as equal.
            var value1 = FormatScopesData(ruleData1, type);
            var value2 = FormatScopesData(ruleData2, type);
            return string.Equals(value1, value2);
        }

        protected bool CompareScopeData(IScopeData scopeData1, IScopeData scopeData2)
        {
            // Two nulls are equal and one null is not. A predefined pair compares by name only.
            // Any other pair needs both name and type to match.
            if (scopeData1 == null && scopeData2 != null) return false;
            if (scopeData1 != null && scopeData2 == null) return false;
            if (scopeData1 == null) return true;
            if (scopeData1.IsPredefined && scopeData2.IsPredefined) return string.Equals(scopeData1.Name, scopeData2.Name);
            return string.Equals(scopeData1.Name, scopeData2.Name) && scopeData1.Type == scopeData2.Type;
        }

        /// <summary>
        /// Applies the value to every record except mirror copies that have a TemplateRule. It has
        /// no equality check, unlike SetPropertyValue. Passing raisePropertyChanging false skips
        /// the event, and then no changing actions run. It returns false without a transaction only
        /// for an empty caller name or a cancelled change.
        /// </summary>
        public virtual bool SetPropertyValues<TValue>(Expression<Func<T, TValue>> expression, TValue value, [CallerMemberName] string callerName = null, bool raisePropertyChanging = true)
        {
            if (string.IsNullOrEmpty(callerName)) return false;
            var changingActions = Enumerable.Empty<Action>();
            if (raisePropertyChanging && !RaiseRulePropertyValueChanging(callerName, value, out changingActions)) return false;
            return EditingService.DoInTransaction(() => 
            {                
                var steps = new List<T>();
                if (IsEmpty)
                {
                    // With no records, a default record is created and added to the constraint,
                    // and only that record receives the value.
                    if (AutoCreateRuleDataOnEditing)
                    {
                        var rd = (T)CreateDefaultRuleData(true, callerName);
                        steps.Add(rd);
                    }
                }
                else
                {
                    steps.AddRange(RulesData.Where(x=>x.IsMirrorCopy == false || x.TemplateRule == null));
                }
                // Returning here before the changing actions means the actions run only when
                // something will be set.
                if (!steps.Any()) return true;

                foreach (var action in changingActions) action.Invoke();
                foreach (var step in steps) SetProperty(step, value, expression);
                return true;
            });
        }

        protected virtual void OnPropertiesSet(string callerName)
        {
        }
        
        protected override void OnCurrentRuleDataChanged(IRuleData oldRuleData, IRuleData newRuleData)
        {
            base.OnCurrentRuleDataChanged(oldRuleData, newRuleData);
            // The same record passed twice is a no-op after the base call.
            if (oldRuleData == newRuleData) return;
            if (oldRuleData != null) DocumentContext?.RemoveListener<IObjectPropertiesChangeMessage>(this, (T)oldRuleData, CurrentRuleDataChangedHandler);
            if (newRuleData != null) DocumentContext?.AddListener<IObjectPropertiesChangeMessage>(this, (T)newRuleData, CurrentRuleDataChangedHandler);
        }

        protected virtual void OnCurrentRuleDataPropertyChanged(string propertyName)
        {
        }

        /// <summary>
        /// For each changed name, runs the hooks and announces both the name and "Is" + name +
        /// "Changed". For example, "Width" announces "Width" and "IsWidthChanged". The
        /// external-change notice and the rule-changed events are raised once per message, after
        /// the loop.
        /// </summary>
        private void CurrentRuleDataChangedHandler(IObjectPropertiesChangeMessage message)
        {
            var changedProperties = message.GetChangedProperties();
            foreach (var prop in changedProperties)
            {
                OnCurrentRuleDataPropertyChanged(prop);
                OnPropertiesSet(prop);
                OnPropertyChanged(prop);
                OnPropertyChanged("Is" + prop + "Changed");
            }
            NotifyPropertiesChanged(message.Object, DataChangingSource.External);
            OnRuleChanged();
            OnCurrentRuleChanged();
        }

        protected virtual void OnPropertySet(string callerName)
        {
        }
        #endregion
        #region Rule Data Work
        public override void AddRuleData(IRuleData ruleData, bool setAsCurrent = true)
        {
            // Records with a Template are inserted at index 0, and all others are appended. Making
            // a record current goes through the RuleData setter, which accepts it because it is
            // now in the list, unless initializing.
            if (ruleData == null) throw new ArgumentNullException(nameof(ruleData));
            var newRuleData = (T)ruleData;
            if (ruleData.Template != null) RulesDataInsert(newRuleData, 0);
            else RulesDataAdd(newRuleData);
            if (setAsCurrent) RuleData = newRuleData;
            OnRuleChanged();
            ResetDisplayValues();
        }

        public override void ApplyRuleTemplate(IRuleData ruleData, IConstraintData template) =>
            ApplyRuleTemplate(ruleData, template, string.Empty);

        public override void ApplyRuleTemplate(IRuleData ruleData, IConstraintData template, string ruleName)
        {
            // In one transaction: stores the given record as template data, copies it, and names
            // the copy ruleName or the default name for its rule type. It then resets the copy's
            // states, links it to the template and adds it to the constraint.
            EditingService.DoInTransaction(() =>
            {
                EditingService
                    .SetWeakProperty(this, (T)ruleData, obj => obj.RuleTemplateData);
                var newRuleData = (T)ruleData.Copy();
                newRuleData.Name = string.IsNullOrEmpty(ruleName) ? DocumentDefaultsService.GetDefaultRuleName(newRuleData.RuleType) : ruleName;
                newRuleData.ResetStates();
                SetProperty(newRuleData, template, rd => rd.Template);
                AddRuleDataToConstraint(newRuleData, false);
            });
        }

        public override void ResetRuleTemplate(bool keepTemplateData)
        {
            EditingService.DoInTransaction(() =>
            {
                // Finds the first non-mirror record that has a Template, and -1 means none. With
                // keepTemplateData that record only loses its Template; otherwise it is removed
                // from the constraint. Template data is then cleared, and the rule change is
                // deferred until commit.
                var index = GetIndexTemplateRuleData();
                if (index >= 0)
                {
                    var rule = RulesData[index];
                    if (keepTemplateData) Editor.SetProperty(rule, (IConstraintData)null, r => r.Template);
                    else RemoveRuleDataFromConstraint(rule, true);
                }

                EditingService.SetWeakProperty(this, default(T), obj => obj.RuleTemplateData);
                EditingService.ExecuteOnCommit(this, r =>
                {
                    r.OnRuleChanged();
                });
            });
        }

        private int GetIndexTemplateRuleData() =>
             RulesData.FindIndex(d => d.Template != null && !d.IsMirrorCopy);

        public override void RemoveRule(IRuleData ruleData)
        {
            var rule = (T)ruleData;
            RulesDataRemove(rule);
            // The first remaining record becomes current, or null once the list is empty, which
            // the setter accepts at zero count.
            RuleData = RulesData.FirstOrDefault();
            OnRuleChanged();
            ResetDisplayValues();
        }

        /// <summary>
        /// False when rule is not a TSource. Otherwise compares func on this and on rule with
        /// object.Equals, and if this is not a TSource, func receives null.
        /// </summary>
        public virtual bool CompareValues<TSource, TValue>(BaseRule rule, Func<TSource, TValue> func) where TSource : BaseRule<T> =>
            rule is TSource source && object.Equals(func.Invoke(this as TSource), func.Invoke(source));

        /// <summary>
        /// The comparer runs only when both records are of type T.
        /// </summary>
        protected bool CompareValues(IRuleData ruleData1, IRuleData ruleData2, Func<T, T, bool> compare) =>
            IsPassedDataCorrect(ruleData1, ruleData2, out T rd1, out T rd2) && compare.Invoke(rd1, rd2);

        /// <summary>
        /// True when both rule data are of this rule's kind, handed out as such; else both come out
        /// null.
        /// </summary>
        protected bool IsPassedDataCorrect(IRuleData ruleData1, IRuleData ruleData2, out T data1, out T data2)
        {
            data1 = ruleData1 as T;
            data2 = ruleData2 as T;
            return data1 != null && data2 != null;
        }

        /// <summary>
        /// A value read from rule data of this rule's kind; null for other data.
        /// </summary>
        public object GetDataValue<TValue>(IRuleData ruleData, Func<T, TValue> getValue) =>
            ruleData is T data ? getValue(data) : null;

        public object GetDataValue(IRuleData ruleData, Func<T, object> getValue) =>
            ruleData is T data ? getValue(data) : null;

        public override bool IsTemplateUsed
        {
            get
            {
                // True only when template data is set and some record's TemplateRule equals it by
                // ==.
                if (RuleTemplateData != null)
                {
                    if (RulesData.Any(x => x?.TemplateRule != null))
                        return RulesData.Any(x => RuleTemplateData == x?.TemplateRule);
                }

                return false;
            }
        }

        /// <summary>
        /// True when template data is set or when any record points to a TemplateRule.
        /// </summary>
        public override bool IsTemplateLinked => RuleTemplateData != null ? true :  RulesData.Any(x => x?.TemplateRule != null);
        public override int NumberRuleDatas => RulesData.Count;

        /// <summary>
        /// Falls back to Name when there is no defaults service or it returns null.
        /// </summary>
        public override string GetDefaultRuleName() => DocumentDefaultsService?.GetDefaultRuleName(GetRuleTypeByRuleData()) ?? Name;
        public override IRuleData CreateRuleData() => new T();
        /// <summary>
        /// A copy of the defaults service's record for this rule class. It is null when the service
        /// or its default is missing.
        /// </summary>
        private T CopyFromDefault() => (T)DocumentDefaultsService?.GetDefaultRuleData(GetType())?.Copy();

        /// <summary>
        /// Starts from the default copy, else a new T, and names it from the defaults service, else
        /// the rule type's display value. A binary record also gets a default MeasureTo, but only
        /// when GroupType maps to a scope type.
        /// </summary>
        public override IRuleData CreateDefaultRuleData(bool addToConstraint, string propertyName = null)
        {            
            var copy = (IRuleData)CopyFromDefault();
            var rule = copy ?? CreateRuleData();
            rule.Name = DocumentDefaultsService?.GetDefaultRuleName(rule.RuleType) ?? EnumHelper.GetDisplayValue(rule.RuleType);
            if (rule.IsBinaryRule)
            {
                if (rule is BinaryRuleData brd)
                {
                    var scopeType = GroupType.ToScopeType(false);
                    if (scopeType.HasValue) 
                        brd.MeasureTo = brd.GetDefaultScopeData(scopeType.Value);
                }
            }
            if (addToConstraint) AddRuleDataToConstraint(rule, true, propertyName);
            return rule;
        }

        /// <summary>
        /// Needs T's parameterless constructor and is used both in the constructor and by
        /// GetDefaultRuleName.
        /// </summary>
        private RuleType GetRuleTypeByRuleData() => new T().RuleType;

        /// <summary>
        /// Depends only on the current record, and null gives false.
        /// </summary>
        public override bool IsBinaryRule => RuleData is BinaryRuleData;
        #endregion                
        #endregion
    }
}
