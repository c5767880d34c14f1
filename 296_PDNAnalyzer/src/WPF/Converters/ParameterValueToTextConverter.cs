/*
 * Two-way WPF converter between a numeric parameter value and its display text, with optional
 * range checks. Convert formats voltage, current and resistance with the engineering string
 * helpers. Other types go through the parameter value convertor factory, keyed by a per-type GUID
 * string. ConvertBack parses text through the same factory and enforces MinValue and MaxValue only
 * when the matching Check flag is set. Failures are returned as a ValidationResult, not thrown.
 */
using PDNAnalyzer.Common;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;


namespace PDNAnalyzer.WPF.Converters
{
    class ParameterValueToTextConverter : IValueConverter
    {
        /// <summary>
        /// Selects both the formatting path and the GUID used with the factory. It must be one of
        /// the seven types handled in GetParameterID, or factory calls throw.
        /// </summary>
        public ParameterValueType ParameterType { get; set; }
        public bool CheckMinValue { get; set; }
        public double MinValue { get; set; }
        public bool CheckMaxValue { get; set; }
        public double MaxValue { get; set; }

        private string GetParameterString()
        {
            // Lowercased type name used in messages, e.g. Power gives "power".
            return ParameterType.ToString().ToLower();
        }

        /// <summary>
        /// Opaque identifiers passed to the factory to tell it which kind of parameter to format or
        /// parse.
        /// </summary>
        static private readonly string ParameterTypeGUIDVoltage = "28379228-D94F-4F3B-8038-3FE85C36E292";
        static private readonly string ParameterTypeGUIDCurrent = "BC2897DA-2143-4E76-8318-50A159276C56";
        static private readonly string ParameterTypeGUIDResistance = "B90F0DAE-B695-41F5-BCB0-0DE5F75C9E50";
        static private readonly string ParameterTypeGUIDPower = "A40E567D-1324-4823-8379-FB7E896E18B9";
        static private readonly string ParameterTypeGUIDTemperature = "AB1C0C5E-0234-4A88-9ADD-184638343C79";
        static private readonly string ParameterTypeGUIDPercent = "935791AE-95D8-4D5E-B810-E9B66A56E5A5";
        static private readonly string ParameterTypeGUIDLength = "B0C104C5-1A99-4DE5-A539-D5FC817D4B3E";

        /// <summary>
        /// Maps each supported type to its identifier. Any other type throws, not returning an
        /// empty ID.
        /// </summary>
        private string GetParameterID()
        {
            string parameterID = "";
            switch (ParameterType)
            {
                case ParameterValueType.Voltage:
                    parameterID = ParameterTypeGUIDVoltage;
                    break;
                case ParameterValueType.Current:
                    parameterID = ParameterTypeGUIDCurrent;
                    break;
                case ParameterValueType.Resistance:
                    parameterID = ParameterTypeGUIDResistance;
                    break;
                case ParameterValueType.Power:
                    parameterID = ParameterTypeGUIDPower;
                    break;
                case ParameterValueType.Temperature:
                    parameterID = ParameterTypeGUIDTemperature;
                    break;
                case ParameterValueType.Percent:
                    parameterID = ParameterTypeGUIDPercent;
                    break;
                case ParameterValueType.Length:
                    parameterID = ParameterTypeGUIDLength;
                    break;
                default:
                    throw new Exception("Not supported parameter value type");
            }
            return parameterID;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is double)
            {
                double doubleValue = (double)value;

                string result = "";

                // These three types never reach the factory. Each is formatted with the argument 4
                // passed to the helper.
                if (ParameterType == ParameterValueType.Voltage) return PDNA.Common.StringUtils.ToEngineerVoltageString(doubleValue, 4);
                if (ParameterType == ParameterValueType.Current) return PDNA.Common.StringUtils.ToEngineerCurrentString(doubleValue, 4);
                if (ParameterType == ParameterValueType.Resistance) return PDNA.Common.StringUtils.ToEngineerResistanceString(doubleValue, 4);

                if (EDP.Utils.CreateEDMS_ParameterValueConvertorFactory().TryParseRealValue(doubleValue, GetParameterID(), ref result))
                {
                    return result;
                }
            }

            // A non-double input, or a factory format failure, returns a ValidationResult as the
            // converted value, not a string.
            return new ValidationResult(false, String.Format("The {0} value is invalid", GetParameterString()));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string stringValue = value.ToString();

            if (string.IsNullOrWhiteSpace(stringValue))
            {
                // Empty or whitespace text converts to a boxed int 0, with no range checks.
                return 0;
            }

            double result = 0;
            if (EDP.Utils.CreateEDMS_ParameterValueConvertorFactory().TryParseDisplayValue(stringValue, GetParameterID(), ref result))
            {
                string valueType = GetParameterString();
                // The bound is formatted back through Convert for the message. For example, with
                // CheckMinValue true, MinValue 0 and input parsing to -1, the message reads "The
                // voltage value is smaller than" followed by 0 in display form.
                if (CheckMinValue && result < MinValue)
                {
                    string message = String.Format("The {0} value is smaller than {1}", valueType, Convert(MinValue, typeof(string), parameter, culture));
                    return new ValidationResult(false, message);
                }

                if (CheckMaxValue && result > MaxValue)
                {
                    string message = String.Format("The {0} value is greater than {1}", valueType, Convert(MaxValue, typeof(string), parameter, culture));
                    return new ValidationResult(false, message);
                }

                // The parsed double is returned only when it passed every enabled bound check.
                return result;
            }

            return new ValidationResult(false, "The input value is invalid");
        }
    }
}
