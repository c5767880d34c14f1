/*
 * Numeric threshold test: Operator compares an input against Value. Validate checks the operator
 * and value against a definition, IsMatch evaluates an input, and GetFallbackString describes the
 * test in words.
 */
using System;
using System.Collections.Generic;
using Melnotro.Domain.HealthChecks.Contracts.Common;
using Melnotro.Domain.HealthChecks.Contracts.Definitions;

namespace Melnotro.Domain.HealthChecks.Contracts.States
{
    public class NumericPredicateState
    {
        public double Value { get; set; }
        public NumericOperator Operator { get; set; }

        public IEnumerable<string> Validate(NumericPredicateDefinition definition)
        {
            // Example: allowed [Less, More] and Operator Equal give "Can't change operator to
            // Equal. It should be one of Less, More".
            if (!definition.Operators.Contains(Operator))
                yield return $"Can't change operator to {Operator}. It should be one of {string.Join(", ", definition.Operators)}";

            if (definition.FixedValue.HasValue)
            {
                // double.Epsilon is the smallest positive double, so any difference at all counts
                // as a change. The message prints both numbers with five decimals, for example 2.5
                // as 2.50000.
                if (Math.Abs(definition.FixedValue.Value - Value) > double.Epsilon)
                    yield return $"Can't change value to {Value:F5}. It should be {definition.FixedValue:F5}";
            }
        }
        
        public bool IsMatch(double value)
        {
            // The input is the left operand: with Less and Value 10, an input of 3 gives 3 < 10,
            // which is true.
            switch (Operator)
            {
                case NumericOperator.Unknown:
                    return false;
                case NumericOperator.Less:
                    return value < Value;
                case NumericOperator.LessOrEqual:
                    return value <= Value;
                case NumericOperator.More:
                    return value > Value;
                case NumericOperator.MoreOrEqual:
                    return value >= Value;
                case NumericOperator.Equal:
                    // Only a difference below double.Epsilon counts as equal, which in practice
                    // means exact equality.
                    return Math.Abs(value - Value) < double.Epsilon;
                case NumericOperator.NotEqual:
                    return Math.Abs(value - Value) > double.Epsilon;
                default:
                    return false;
            }
        }

        public string GetFallbackString()
        {
            // Five fixed decimals, formatted with the current culture: a Value of 3 gives
            // "3.00000".
            var value = $"{Value:F5}";
            
            var numericComparison = "";
            switch (Operator)
            {
                // Example: LessOrEqual with Value 3 gives "less than or equal 3.00000".
                case NumericOperator.Less:
                    numericComparison = $"less than {value}";
                    break;
                case NumericOperator.LessOrEqual:
                    numericComparison = $"less than or equal {value}";
                    break;
                case NumericOperator.More:
                    numericComparison = $"more then {value}";
                    break;
                case NumericOperator.MoreOrEqual:
                    numericComparison = $"more than or equal {value}";
                    break;
                case NumericOperator.Equal:
                    numericComparison = $"equal {value}";
                    break;
                case NumericOperator.NotEqual:
                    numericComparison = $"not equal {value}";
                    break;
                // Unknown or undeclared operators give only the number, such as "3.00000".
                default:
                    numericComparison = value;
                    break;
            }

            return numericComparison;
        }
    }
}
