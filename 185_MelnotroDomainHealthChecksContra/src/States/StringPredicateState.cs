/*
 * String test on Value. Validate checks the operator and value against a definition. IsMatch
 * compares an input to Value ignoring case, or treats Value as a regex pattern with a time limit.
 * GetFallbackString describes the test in words.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Melnotro.Domain.HealthChecks.Contracts.Common;
using Melnotro.Domain.HealthChecks.Contracts.Definitions;

namespace Melnotro.Domain.HealthChecks.Contracts.States
{
    public class StringPredicateState
    {
        public string Value { get; set; }
        public StringOperator Operator { get; set; }

        /// <summary>
        /// Limits each regex match; when a match exceeds it, Regex.IsMatch throws
        /// RegexMatchTimeoutException.
        /// </summary>
        private static readonly TimeSpan RegexTimeout = TimeSpan.FromSeconds(1);
        
        public IEnumerable<string> Validate(StringPredicateDefinition definition)
        {
            if (!definition.Operators.Contains(Operator))
                yield return $"Can't change operator to {Operator}. It should be one of {string.Join(" ,", definition.Operators)}";

            // The string != operator is ordinal and case-sensitive, so "OK" against a fixed "ok"
            // is reported as a change.
            if (definition.FixedValue != null && definition.FixedValue != Value)
                yield return "Can't change value to " + Value + ". It should be " + definition.FixedValue;
        }
        
        public bool IsMatch(string value)
        {
            switch (Operator)
            {
                case StringOperator.Unknown:
                    return false;
                case StringOperator.Equal:
                    // Ordinal comparison that ignores case: "ok" matches a Value of "OK".
                    return string.Equals(value, Value, StringComparison.OrdinalIgnoreCase);
                case StringOperator.NotEqual:
                    return !string.Equals(value, Value, StringComparison.OrdinalIgnoreCase);
                case StringOperator.Regex:
                    // Value is the pattern and the input is searched anywhere: the pattern "err"
                    // matches "an error 5", while "^err" does not.
                    return Regex.IsMatch(value, Value, RegexOptions.None, RegexTimeout);
                default:
                    return false;
            }
        }

        public string GetFallbackString()
        {
            var stringComparison = "";
            switch (Operator)
            {
                case StringOperator.Equal:
                    stringComparison = $"is {Value}";
                    break;
                case StringOperator.NotEqual:
                    stringComparison = $"is not {Value}";
                    break;
                // Regex, Unknown and undeclared operators give the raw Value, for example "^err".
                default:
                    stringComparison = Value;
                    break;
            }

            return stringComparison;
        }
    }
}
