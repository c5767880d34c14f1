/*
 * Holds the shared state of a constraint rule: scope parts grouped by scope kind, a name and
 * priority, and a link to a template rule. Setting Template looks up the template's first rule of
 * the same RuleType and registers this rule in that rule's templatedRules list, so each template
 * rule knows which rules follow it. A scope list must exist, created by AddScopePart, SetScopeData
 * or AddDefaultRoom, before AddScopeData or RemoveScopeData can use it. Subclasses supply Copy and
 * RuleType and call CopyData to carry scopes over, and OnTemplateRuleDataChanging pushes a
 * template's property changes into this rule through cached setters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Implementation.Scopes;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.ConstraintsManager.Infrastructure;
using Melnotro.ConstraintsManager.Infrastructure.EventArgs;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    public abstract class BaseRuleData : RuleState, IRuleData
    {
        private uint internalPriority;
        /// <summary>
        /// Created on the first AddTemplatedRule, so a rule that no other rule follows keeps it
        /// null and TemplatedRules yields an empty sequence.
        /// </summary>
        private List<BaseRuleData> templatedRules;
        private IConstraintData template;
        private BaseRuleData templateRule;

        private string name = "Constraint";

        /// <summary>
        /// One list per scope kind; a kind may be present with an empty list, and ContainsScopePart
        /// still counts it as present.
        /// </summary>
        protected readonly Dictionary<ScopeType, List<IScopeData>> ScopeParts =
            new Dictionary<ScopeType, List<IScopeData>>();

        /// <summary>
        /// Caches one setter per property name for OnTemplateRuleDataChanging, null results
        /// included, so a name with no setter is not looked up again.
        /// </summary>
        protected readonly Dictionary<string, Delegate>
            PropertySetterMap = new Dictionary<string, Delegate>();

        protected BaseRuleData()
        {
            Identity = Guid.NewGuid();
        }

        /// <summary>
        /// Keeps the source rule but draws a new Identity rather than taking the source's.
        /// </summary>
        protected BaseRuleData(IRuleData source) : base(source)
        {
            Source = source;
            Identity = Guid.NewGuid();
        }

        private IRuleData Source { get; }

        public Guid Identity { get; set; }

        public uint? ObjectUniqueId { get; set; }

        public string Name { get => name; set => Set(ref name, value); }

        public string OriginalScopeExpression1 { get; set; }
        public string OriginalScopeExpression2 { get; set; }

        public uint InternalPriority { get => internalPriority; set => Set(ref internalPriority, value); }
        public uint TempPriority { get; set; }
        public virtual bool IsBinaryRule => false;

        public IEnumerable<BaseRuleData> TemplatedRules => templatedRules ?? Enumerable.Empty<BaseRuleData>();

        private void AddTemplatedRule(BaseRuleData rule)
        {
            // A rule that is its own template is not listed among its own followers.
            if (rule == this)
            {
                return;
            }

            if (templatedRules == null)
            {
                templatedRules = new List<BaseRuleData>();
            }

            templatedRules.Add(rule);
        }

        private void RemoveTemplatedRule(BaseRuleData rule)
        {
            templatedRules?.Remove(rule);
        }

        public IConstraintData Template
        {
            get => template;
            set
            {
                template = value;
                // A null template clears the link; otherwise the template's first rule of this
                // RuleType becomes TemplateRule, or null if there is none or it is not a
                // BaseRuleData.
                TemplateRule = template?.FindRules(RuleType).FirstOrDefault() as BaseRuleData;
            }
        }

        public BaseRuleData TemplateRule
        {
            get => templateRule;
            private set
            {
                // Returning early on an unchanged value keeps reassignment from adding this rule
                // to the same template rule's list twice.
                if (templateRule == value)
                {
                    return;
                }

                if (templateRule != null)
                {
                    // Unregister from the old template rule before switching, so it no longer
                    // lists this rule.
                    templateRule.RemoveTemplatedRule(this);
                }

                templateRule = value;

                if (templateRule != null)
                {
                    templateRule.AddTemplatedRule(this);
                }
            }
        }

        IRuleData IRuleData.TemplateRule => TemplateRule;

        public virtual bool IsMirrorCopy => false;

        IReadOnlyDictionary<ScopeType, List<IScopeData>> IRuleData.ScopeParts => ScopeParts;

        IEnumerable<IScopeData> IRuleData.ScopesData => ScopeParts.SelectMany(x => x.Value);

        public bool IsDefault { get; set; }

        public void AddScopePart(ScopeType scopeType)
        {
            // Dictionary.Add throws if the kind is already present, so check ContainsScopePart
            // first when unsure.
            ScopeParts.Add(scopeType, new List<IScopeData>());
        }

        public void RemoveScopePart(ScopeType scopeType)
        {
            ScopeParts.Remove(scopeType);
        }

        public bool ContainsScopePart(ScopeType scopeType)
        {
            return ScopeParts.ContainsKey(scopeType);
        }

        public void AddScopeData(ScopeType scopeType, IScopeData scopeData)
        {
            // The indexer throws if the kind was never added.
            ScopeParts[scopeType].Add(scopeData);
        }

        public void RemoveScopeData(ScopeType scopeType, IScopeData scopeData)
        {
            ScopeParts[scopeType].Remove(scopeData);
        }

        public bool ContainsScopeData(ScopeType scopeType, IScopeData scopeData)
        {
            return ScopeParts.TryGetValue(scopeType, out var scopeList) && scopeList.Contains(scopeData);
        }

        public virtual IScopeData GetDefaultScopeData(ScopeType scopeType)
        {
            if (!ContainsScopePart(scopeType))
            {
                return ScopeData.GetDefaultScopeData(scopeType);
            }

            // Falls back to the shared default both when the kind is absent and when its list is
            // empty.
            return ScopeParts[scopeType].FirstOrDefault() ?? ScopeData.GetDefaultScopeData(scopeType);
        }

        public void AddDefaultRoom()
        {
            // A rule that does not support RoomGroup gets no room scope at all.
            if (!IsScopesSupported(new[] { ScopeType.RoomGroup }))
            {
                return;
            }

            if (!ScopeParts.TryGetValue(ScopeType.RoomGroup, out var roomList))
            {
                roomList = new List<IScopeData>();
                ScopeParts.Add(ScopeType.RoomGroup, roomList);
            }

            // Adds the default only to an empty list, so an existing room choice is kept and
            // repeated calls add nothing.
            if (roomList.Count == 0)
            {
                var data = ScopeData.GetDefaultScopeData(ScopeType.RoomGroup);

                roomList.Add(data);
            }
        }

        public virtual bool IsScopesSupported(IEnumerable<ScopeType> availableScopes)
        {
            var scopes = GetAvailableScopeTypes();

            return ScopeTypesValidation(availableScopes, scopes);
        }

        /// <summary>
        /// True when every given scope kind is one the rule supports.
        /// </summary>
        protected bool ScopeTypesValidation(IEnumerable<ScopeType> availableScopes, IEnumerable<ScopeType> supportedScopes)
        {
            // An empty input gives true, since All holds over no elements.
            return availableScopes.All(supportedScopes.Contains);
        }

        public IRuleData Copy(bool skipScope)
        {
            return Copy(this, skipScope);
        }

        public IRuleData Copy()
        {
            return Copy(this, false);
        }

        public abstract IRuleData Copy(IRuleData defaultSource, bool skipScope);
        public abstract RuleType RuleType { get; }

        /// <summary>
        /// True as soon as any tracked model state reports a change.
        /// </summary>
        public virtual bool IsDirty => ModelStates.Any(x => x.Value.IsChanged);

        protected virtual void Set<T>(ref T field, T value, Action modifiedAction = null, [CallerMemberName] string propertyName = null)
        {
            // Assigns the field, then runs modifiedAction if one was given.
            field = value;

            if (modifiedAction != null)
            {
                modifiedAction();
            }
        }

        public virtual void SetScopeData(ref IScopeData source, IScopeData value, ScopeType fallbackScopeType, [CallerMemberName] string propertyName = null)
        {
            // The kind comes from the new value, or from fallbackScopeType when the value is null;
            // a null value is then replaced by that kind's default when one exists.
            var type = value?.Type ?? fallbackScopeType;
            var defaultData = ScopeData.GetDefaultScopeData(type);

            if (value == null && defaultData != null)
            {
                value = defaultData;
            }

            // Makes sure a list exists for the kind so the Add below cannot throw.
            if (!ScopeParts.ContainsKey(type))
            {
                ScopeParts.Add(type, new List<IScopeData>());
            }

            // For a group kind every group list is emptied, so only the new value remains across
            // all group kinds; for other kinds only the previous source is removed from this
            // kind's list.
            if (type.IsScopeGroup() )
            {
                foreach (var list in ScopeParts.Where(x => x.Key.IsScopeGroup()).Select(x => x.Value))
                {
                    list.Clear();
                }
            }
            else if (source != null)
            {
                ScopeParts[type].Remove(source);
            }

            // A non-default room choice displaces the default placeholder that AddDefaultRoom may
            // have added.
            if (type == ScopeType.RoomGroup && !Equals(value, defaultData))
            {
                ScopeParts[type].Remove(defaultData);
            }
            ScopeParts[type].Add(value);
            // Writes back through ref so the caller's backing field matches the scope now stored
            // in ScopeParts.
            source = value;
        }

        public override string ToString()
        {
            return Name;
        }

        protected virtual void CopyData(IRuleData copy, bool skipScope)
        {
            var clone = (BaseRuleData)copy;

            if (!skipScope)
            {
                // Scopes are skipped entirely when skipScope is true; the room check below runs in
                // both cases.
                clone.ScopeParts.AddRage(ScopeParts.Copy());
            }

            // Gives the copy a room entry when it has none, whether or not scopes were copied;
            // AddDefaultRoom still checks that the clone supports RoomGroup.
            if (!clone.ScopeParts.ContainsKey(ScopeType.RoomGroup) || clone.ScopeParts[ScopeType.RoomGroup].Count == 0)
            {
                clone.AddDefaultRoom();
            }
        }

        protected virtual ScopeType[] GetAvailableScopeTypes()
        {
            // The base rule lists only the enum's default kind; subclasses override this to supply
            // their own set.
            return new[]
            {
                default(ScopeType)
            };
        }
        
        protected bool IsUpdatingProperty { get; set; }

        protected virtual void OnTemplateRuleDataChanging(object sender, PropertyChangingEventArgs e)
        {
            // IsUpdatingProperty blocks re-entry while a setter runs, so changes raised by this
            // rule's own update are not pushed back into it; a cancelled change is ignored.
            if (IsUpdatingProperty || e.Cancel)
            {
                return;
            }
            // Set before the try so the finally clears it on every exit, including the early
            // returns inside.
            IsUpdatingProperty = true;
            try
            {
                if (string.IsNullOrEmpty(e.Change.PropertyName))
                {
                    return;
                }

                var key = e.Change.PropertyName;
                Delegate setter;

                if (PropertySetterMap.ContainsKey(key))
                {
                    setter = PropertySetterMap[key];
                }
                else
                {
                    // Built from the property name and the new value on first use, then cached
                    // even when null.
                    setter = ExpressionExtensions.GetPropSetter(key, this, e.Change.NewValue);
                    PropertySetterMap.Add(key, setter);
                }

                if (setter == null)
                {
                    return;
                }

                // Invoked with this rule and the new value as arguments.
                setter.DynamicInvoke(this, e.Change.NewValue);
            }
            finally
            {
                IsUpdatingProperty = false;
            }
        }
    }
}
