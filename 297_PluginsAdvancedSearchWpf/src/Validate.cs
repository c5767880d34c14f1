/*
 * Checks and converts parameter search text into a numeric range. IsValidParameterValue passes
 * most input to TryGetRangeValue. TryGetRangeValue reads the operators >=, >, <=, < or a dash
 * range, or else takes one plain value. Each operand is turned into a real number by
 * TryGetRealValue, which goes through a converter factory that is created once and then kept.
 * TryGetDisplayValue goes the other way, turning a real number back into display text. Any
 * converter exception is logged and reported as false.
 */
using System;
using VaultExplorer.Common.Managers;
using DXP;
using EDP;

namespace Plugins.AdvancedSearch.Wpf
{
    internal static class Validate
    {
        /// <summary>
        /// Stays null until the property below first reads it.
        /// </summary>
        private static IParameterValueConvertorFactory parameterValueConvertorFactory = null;
        public static IParameterValueConvertorFactory ParameterValueConvertorFactory
        {
            get
            {
                // The factory is created on first access and then reused by each later
                // TryGetRealValue call.
                return parameterValueConvertorFactory ?? (parameterValueConvertorFactory = EDP.Utils.CreateEDMS_ParameterValueConvertorFactory());
            }
        }

        public static Boolean IsValidParameterValue(String value, String type)
        {
            // With a null or empty type, or this one type identifier, any text is accepted without
            // parsing. For every other type the text must parse as a range.
            if (String.IsNullOrEmpty(type) || type.Equals("4884412E-AAD1-4E69-922A-23C1C75250B1"))
            {
                return true;
            }

            Double minRealValue, maxRealValue;
            Boolean minInclude, maxInclude;
            // Only the success flag matters here. The parsed bounds are thrown away.
            return TryGetRangeValue(value, type, out minRealValue, out maxRealValue, out minInclude, out maxInclude);
        }

        public static Boolean TryGetDisplayValue(Double realValue, String type, ref String displayValue)
        {
            try
            {
                // A new factory is created on each call here instead of using the cached property.
                return EDP.Utils.CreateEDMS_ParameterValueConvertorFactory().TryParseRealValue(realValue, type, ref displayValue);
            }
            catch (Exception e)
            {
                Logger.Debug(e);
                return false;
            }
        }

        /// <summary>
        /// On success, minValue and maxValue bound the match and the flags say whether each end is
        /// inclusive. A blank value returns true with the widest bounds, Double.MinValue to
        /// Double.MaxValue, both inclusive. A failed operand conversion drops through to the final
        /// false.
        /// </summary>
        public static Boolean TryGetRangeValue(String value, String type, out Double minValue, out Double maxValue, out Boolean minInclude, out Boolean maxInclude)
        {
            minValue = Double.MinValue;
            maxValue = Double.MaxValue;
            minInclude = true;
            maxInclude = true;
            if (String.IsNullOrWhiteSpace(value))
            {
                return true;
            }

            // ">=" must be tested before ">" and "<=" before "<". Otherwise ">=5" would be cut on
            // the single character and leave "=5" as the operand.
            if (value.Contains(">="))
            {
                String[] splitedValue = value.Split(new[] { ">=" }, StringSplitOptions.None);
                // A repeated operator, such as ">=5>=6", gives more than two pieces and is
                // rejected.
                if (splitedValue.Length != 2)
                {
                    return false;
                }
                // The operator must come first. For example "a>=5" has text before it and fails.
                if (!splitedValue[0].Trim().Equals(String.Empty))
                {
                    return false;
                }
                if (TryGetRealValue(splitedValue[1], type, ref minValue))
                {
                    return true;
                }
            }
            else if (value.Contains(">"))
            {
                string[] splitedValue = value.Split('>');
                if (splitedValue.Length != 2)
                {
                    return false;
                }
                if (!splitedValue[0].Trim().Equals(String.Empty))
                {
                    return false;
                }
                if (TryGetRealValue(splitedValue[1], type, ref minValue))
                {
                    minInclude = false;
                    return true;
                }
            }
            else if (value.Contains("<="))
            {
                String[] splitedValue = value.Split(new[] { "<=" }, StringSplitOptions.None);
                if (splitedValue.Length != 2)
                {
                    return false;
                }
                if (!splitedValue[0].Trim().Equals(String.Empty))
                {
                    return false;
                }
                if (TryGetRealValue(splitedValue[1], type, ref maxValue))
                {
                    return true;
                }
            }
            else if (value.Contains("<"))
            {
                String[] splitedValue = value.Split('<');
                if (splitedValue.Length != 2)
                {
                    return false;
                }
                if (!splitedValue[0].Trim().Equals(String.Empty))
                {
                    return false;
                }
                if (TryGetRealValue(splitedValue[1], type, ref maxValue))
                {
                    maxInclude = false;
                    return true;
                }
            }
            else if (value.Contains("-"))
            {
                String splitedValue1 = String.Empty;
                String splitedValue2 = String.Empty;
                Boolean split = false;
                for (int i = 0; i < value.Length; i++)
                {
                    Char c = value[i];
                    if (!String.IsNullOrWhiteSpace(c.ToString()))
                    {
                        if (value[i] == '-')
                        {
                            if (String.IsNullOrEmpty(splitedValue1))
                            {
                                splitedValue1 = splitedValue1 + value[i];
                            }
                            else if (!split)
                            {
                                split = true;
                            }
                            else if (String.IsNullOrEmpty(splitedValue2))
                            {
                                splitedValue2 = splitedValue2 + value[i];
                            }
                        }
                        else
                        {
                            if (!split)
                            {
                                splitedValue1 = splitedValue1 + value[i];
                            }
                            else
                            {
                                splitedValue2 = splitedValue2 + value[i];
                            }
                        }
                    }
                }
                // A lone negative number such as "-5" never splits, so it becomes both bounds, -5
                // to -5.
                if (!split)
                {
                    splitedValue2 = splitedValue1;
                }
                if (splitedValue1.Trim().Equals(String.Empty))
                {
                    return false;
                }
                if (splitedValue2.Trim().Equals(String.Empty))
                {
                    return false;
                }
                if (TryGetRealValue(splitedValue1, type, ref minValue) && TryGetRealValue(splitedValue2, type, ref maxValue))
                {
                    return true;
                }
            }
            else if (TryGetRealValue(value, type, ref minValue) && TryGetRealValue(value, type, ref maxValue))
            {
                return true;
            }

            return false;
        }

        private static Boolean TryGetRealValue(String value, String type, ref Double realValue)
        {
            try
            {
                // Exceptions thrown by the converter are turned into a false result, the same as
                // text that cannot be parsed.
                return ParameterValueConvertorFactory.TryParseDisplayValue(value, type, ref realValue);
            }
            catch (Exception e)
            {
                Logger.Debug(e);
                return false;
            }
        }
    }
}
