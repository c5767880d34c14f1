/*
 * Describes a subcircuit parameter from its name and a label string. The label's colon-separated
 * tokens give the display label, an optional type keyword and an optional range of values
 * separated by '|'.
 */
using SimModel.Infrastructure;
using System.Collections.Generic;

namespace SimModel.DataModels.ImplementationsData
{
    public class SubcircuitParameter
    {
        private const string BooleanParamKey = "BOOL";
        private const string IntegerParamKey = "INTEGER";
        private const string ListParamKey = "LIST";
        private const char LabelDelimiterKey = ':';
        private const char RangeDelimiterKey = '|';

        /// <summary>
        /// With tokens Gain, LIST and low|mid|high, the result is label Gain, type StringType and
        /// range low, mid, high. With no tokens the label falls back to Name, and with fewer than
        /// three tokens Range is null.
        /// </summary>
        public SubcircuitParameter(string name, string labelString)
        {
            Name = name;

            List<string> labelTokens = [];
            StringUtils.ExtractStrings([LabelDelimiterKey], null, labelString, labelTokens);

            Label = labelTokens.Count > 0 ? labelTokens[0] : Name;
            Type = SubcircuitParameterType.FloatType;
            if (labelTokens.Count > 1)
            {
                TryParseParameterType(labelTokens);
            }

            if (labelTokens.Count > 2)
            {
                Range = [];
                StringUtils.ExtractStrings([RangeDelimiterKey], null, labelTokens[2], Range);
            }
            else
            {
                Range = null;
            }
        }

        /// <summary>
        /// Matches the second token against BOOL, INTEGER or LIST, ignoring case; any other keyword
        /// leaves the FloatType set by the constructor.
        /// </summary>
        private void TryParseParameterType(List<string> labelTokens)
        {
            if (StringUtils.StringsEqualIgnoreCase(labelTokens[1], BooleanParamKey))
            {
                Type = SubcircuitParameterType.BooleanType;
                return;
            }
            if (StringUtils.StringsEqualIgnoreCase(labelTokens[1], IntegerParamKey))
            {
                Type = SubcircuitParameterType.IntegerType;
                return;
            }
            if (StringUtils.StringsEqualIgnoreCase(labelTokens[1], ListParamKey))
            {
                Type = SubcircuitParameterType.StringType;
            }
        }

        public string Name { get; private set; }
        public string Label { get; private set; }
        public SubcircuitParameterType Type { get; private set; }
        public List<string>? Range { get; private set; }
    }
}
