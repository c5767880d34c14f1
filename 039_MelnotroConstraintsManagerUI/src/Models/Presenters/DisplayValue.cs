/*
 * Builds the text shown for one rule property by formatting a single value or a "from - to" range
 * of dimensional values, time values, integers, booleans, strings or enums. Each constructor
 * captures its inputs in a Lazy<string>, so the formatting runs once, on the first read of Value
 * or ToString, and the result is then reused. When the rule is empty or the value is missing, the
 * text may come from the parent rule's display value for the same property name. CallerMemberName
 * fills that name from the calling member, so these lookups can chain up the rule hierarchy.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Melnotro.Controls.Wpf;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.UI.Models.Rules;
using Melnotro.Data.Dimensional;

namespace Melnotro.ConstraintsManager.UI.Models.Presenters
{
    public class DisplayValue : NotifyPropertyChangedBase, IDisplayValue
    {
        /// <summary>
        /// Property name used to ask the parent rule for its display value of the same property in
        /// GetNotDefinedValue.
        /// </summary>
        private readonly string property;
        /// <summary>
        /// Set only by the enum constructor; when true, a non-null enum value on a non-empty rule
        /// shows as "*" instead of its name.
        /// </summary>
        private readonly bool isRange;
        private readonly Lazy<string> factoryDisplayValue;

        public DisplayValue(BaseRule rule, IDimValue from, IDimValue to, [CallerMemberName] string propertyName = null)
        {
            this.Rule = rule;
            // The lambda captures from and to, and nothing is formatted until Value is first read.
            this.factoryDisplayValue = new Lazy<string>(() => GetDisplayValue(from, to));
            this.property = propertyName;
        }

        public DisplayValue(BaseRule rule, TimeValue? from, TimeValue? to, [CallerMemberName] string propertyName = null)
        {
            this.Rule = rule;
            this.factoryDisplayValue = new Lazy<string>(() => GetDisplayValue(from, to));
            this.property = propertyName;
        }

        public DisplayValue(BaseRule rule, int? from, int? to, [CallerMemberName] string propertyName = null)
        {
            this.Rule = rule;
            this.factoryDisplayValue = new Lazy<string>(() => GetDisplayValue(from, to));
            this.property = propertyName;
        }
        
        public DisplayValue(BaseRule rule, bool? boolValue, [CallerMemberName] string propertyName = null)
        {
            this.Rule = rule;
            this.factoryDisplayValue = new Lazy<string>(() => GetDisplayValue(boolValue));
            this.property = propertyName;
        }
        
        public DisplayValue(BaseRule rule, string stringValue, [CallerMemberName] string propertyName = null)
        {
            this.Rule = rule;
            // An empty rule shows the fallback text instead of stringValue, even when stringValue
            // is set.
            this.factoryDisplayValue = new Lazy<string>(() => !this.Rule.IsEmpty ? stringValue : this.GetNotDefinedValue());
            this.property = propertyName;
        }
        
        public DisplayValue(BaseRule rule, object enumValue, bool isRange, [CallerMemberName] string propertyName = null)
        {
            this.isRange = isRange;
            this.Rule = rule;
            this.factoryDisplayValue = new Lazy<string>(() => GetDisplayEnumValue(enumValue));
            this.property = propertyName;
        }


        public string Value => this.factoryDisplayValue.Value;

        public BaseRule Rule { get; }

        /// <summary>
        /// A missing rule counts as empty.
        /// </summary>
        public bool IsEmpty => this.Rule?.IsEmpty ?? true;

        public override string ToString()
        {
            return this.factoryDisplayValue.Value;
        }

        private string GetDisplayValue(TimeValue? from, TimeValue? to)
        {
            // Both ends must be present, so a time range with one open end shows the fallback
            // text.
            if (!from.HasValue || this.Rule.IsEmpty || !to.HasValue)
            {
                return this.GetNotDefinedValue();
            }

            // Equals on the nullable values compares their contents, so an equal from and to
            // collapse to a single value.
            if (!Equals(from, to))
            {
                return $"{from.Value.Value} - {to.Value.ToInvariantAsIsString()}";
            }

            return from.Value.ToInvariantAsIsString();
        }

        private string GetDisplayValue(IDimValue from, IDimValue to)
        {
            // Unlike the time overload, only from is checked for null here.
            if (from == null || this.Rule.IsEmpty)
            {
                return this.GetNotDefinedValue();
            }

            if (!Equals(from, to))
            {
                return $"{DimValueToString(from)} - {DimValueToString(to)}";
            }

            return DimValueToString(from);
        }

        /// <summary>
        /// Wraps the value in a DimValue and formats it with the "ND" format and a false argument,
        /// whose meanings are defined by DimValue.
        /// </summary>
        private string DimValueToString(IDimValue value)
        {
            return new DimValue(value).ToString("ND", false);
        }

        private string GetDisplayValue(int? from, int? to)
        {
            if (!from.HasValue || this.Rule.IsEmpty)
            {
                return this.GetNotDefinedValue();
            }

            // For example, from 3 and to 5 gives "3 - 5", and from 4 and to 4 gives "4". From 3
            // and a null to gives "3 - ", because a null int? interpolates as empty.
            if (from != to)
            {
                return $"{from} - {to}";
            }

            return $"{from}";
        }

        private string GetDisplayValue(bool? boolValue)
        {
            return BoolToString(boolValue);
        }

        /// <summary>
        /// The checks run in this order: an empty rule gives the fallback text, a null value gives
        /// "NA", a range gives "*", and anything else gives the enum's display text.
        /// </summary>
        private string GetDisplayEnumValue(object enumValue)
        {
            if (this.Rule.IsEmpty)
            {
                return this.GetNotDefinedValue();
            }

            if (enumValue == null)
            {
                return "NA";
            }

            if (isRange)
            {
                return "*";
            }

            return EnumToString(enumValue);
        }

        /// <summary>
        /// A nullable bool has three displayed states. Null means no constraint and shows "Any";
        /// otherwise the value shows "False" or "True".
        /// </summary>
        private string BoolToString(bool? val)
        {
            if (this.Rule.IsEmpty)
            {
                return this.GetNotDefinedValue();
            }

            if (!val.HasValue)
            {
                return "Any";
            }

            if (!val.Value)
            {
                return "False";
            }

            return "True";
        }

        private string EnumToString(object enumValue)
        {
            if (this.Rule.IsEmpty)
            {
                return this.GetNotDefinedValue();
            }

            if (enumValue == null)
            {
                return "NA";
            }

            // Enum values use EnumHelper's display text, and other objects use their own ToString.
            if (enumValue is Enum enumAttribute)
            {
                return EnumHelper.GetDisplayValue(enumAttribute);
            }

            return enumValue.ToString();
        }

        /// <summary>
        /// Returns the parent rule's display value for the same property only when the rule asks
        /// for default values to be shown and has a parent; otherwise it returns the empty string.
        /// The parent's value may itself fall back to its own parent, so the text can come from
        /// further up the chain.
        /// </summary>
        private string GetNotDefinedValue()
        {
            if (this.Rule.ShowDefaultRuleValues && this.Rule?.ParentRule != null)
            {
                return this.Rule.ParentRule.GetDisplayValue(this.property)?.Value ?? string.Empty;
            }

            return string.Empty;
        }
    }
}
