using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace DXP
{
    /// <summary>
    /// One "Name=Value" entry of a ParameterList.
    /// </summary>
    public class Parameter
    {
        public Parameter(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }

        public string Value { get; set; }

        /// <summary>
        /// A value made fit for a parameter string in the encoded pattern (ParameterListConsts):
        /// '=' written as "{}" and '|' as "[]", everything else as it is.
        /// </summary>
        public static string EncodeValue(string value)
        {
            return value?.Replace(ParameterListConsts.NameValueSeparator, ParameterListConsts.EncodedNameValueSeparator)
                .Replace(ParameterListConsts.ParametersSeparator, ParameterListConsts.EncodedParametersSeparator);
        }
    }

    /// <summary>
    /// The host's parameter string as a list: "Name=Value|Name1=Value1" (ParameterListConsts).
    /// Names are matched ignoring case and the first entry of a name wins; entries keep their
    /// order. Text is split at each '|' and each entry at its first '=', so a value may hold '='
    /// but not '|'. An entry without '=' is a name with an empty value; empty entries are skipped.
    /// </summary>
    public class ParameterList
    {
        private readonly List<Parameter> parameters = new List<Parameter>();

        public ParameterList()
        {
        }

        public ParameterList(string parameters)
        {
            SetParameters(parameters);
        }

        public int Count => parameters.Count;

        /// <summary>The parameter at the index, in the order the list holds them (the workspace manager walks them so).</summary>
        public Parameter this[int index] => parameters[index];

        public void Clear()
        {
            parameters.Clear();
        }

        /// <summary>
        /// Replaces the whole list by the entries of the text.
        /// </summary>
        public void SetParameters(string text)
        {
            Clear();
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            foreach (string entry in text.Split(new[] { ParameterListConsts.ParametersSeparator }, StringSplitOptions.RemoveEmptyEntries))
            {
                int separator = entry.IndexOf(ParameterListConsts.NameValueSeparator, StringComparison.Ordinal);
                if (separator < 0)
                {
                    AddParameter(entry, string.Empty);
                }
                else
                {
                    AddParameter(entry.Substring(0, separator), entry.Substring(separator + ParameterListConsts.NameValueSeparator.Length));
                }
            }
        }

        public Parameter FindParameter(string name)
        {
            return parameters.Find(p => StringUtils.SameText(p.Name, name));
        }

        /// <summary>
        /// FindParameter under the name part of the tree calls.
        /// </summary>
        public Parameter GetParameter(string name) => FindParameter(name);

        /// <summary>
        /// Appends an entry, also when the name is already there (FindParameter then still gives
        /// the first one). A null value is stored as empty.
        /// </summary>
        public void AddParameter(string name, string value)
        {
            parameters.Add(new Parameter(name, value ?? string.Empty));
        }

        /// <summary>
        /// The value in invariant text with at least one decimal, so 2 is "2.0".
        /// </summary>
        public void AddParameter(string name, float value)
        {
            AddParameter(name, value.ToString("0.0#######", System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The value in the Guid's plain text form (038's cross-probe parameters carry document and
        /// object identities so).
        /// </summary>
        public void AddParameter(string name, Guid value)
        {
            AddParameter(name, value.ToString());
        }

        /// <summary>
        /// The value as "True"/"False" when useBoolStrs, else as "-1"/"0".
        /// </summary>
        public void AddParameter(string name, bool value, bool useBoolStrs)
        {
            AddParameter(name, BoolUtils.BoolToString(value, useBoolStrs));
        }

        /// <summary>
        /// Sets the value of the first entry of that name, or appends a new entry.
        /// </summary>
        public void AddOrReplaceParameter(string name, string value)
        {
            Parameter parameter = FindParameter(name);
            if (parameter != null)
            {
                parameter.Value = value ?? string.Empty;
            }
            else
            {
                AddParameter(name, value);
            }
        }

        public void AddOrReplaceParameter(string name, bool value)
        {
            AddOrReplaceParameter(name, BoolUtils.BoolToString(value, true));
        }

        /// <summary>
        /// Removes every entry of that name.
        /// </summary>
        public void RemoveParameter(string name)
        {
            parameters.RemoveAll(p => StringUtils.SameText(p.Name, name));
        }

        /// <summary>
        /// Empty when the name is missing.
        /// </summary>
        public string GetParameterValue(string name)
        {
            return FindParameter(name)?.Value ?? string.Empty;
        }

        /// <summary>
        /// False, with value untouched, when the name is missing.
        /// </summary>
        public bool GetParameterAsString(string name, ref string value)
        {
            Parameter parameter = FindParameter(name);
            if (parameter == null)
            {
                return false;
            }
            value = parameter.Value;
            return true;
        }

        /// <summary>
        /// False, with value untouched, when the name is missing or its text is no boolean
        /// (BoolUtils.TryParse).
        /// </summary>
        public bool GetParameterValueAsBool(string name, ref bool value)
        {
            string valueText = null;
            if (GetParameterAsString(name, ref valueText) && BoolUtils.TryParse(valueText, out bool result))
            {
                value = result;
                return true;
            }
            return false;
        }

        public bool GetParameterValueAsInt(string name, ref int value)
        {
            string valueText = null;
            if (GetParameterAsString(name, ref valueText) && int.TryParse(valueText, NumberStyles.Integer, CultureInfo.InvariantCulture, out int result))
            {
                value = result;
                return true;
            }
            return false;
        }

        /// <summary>
        /// The number is read with '.' as decimal separator (ParameterListConsts), whatever the
        /// culture.
        /// </summary>
        public bool GetParameterValueAsDouble(string name, ref double value)
        {
            string valueText = null;
            if (GetParameterAsString(name, ref valueText) && double.TryParse(valueText, NumberStyles.Float, CultureInfo.InvariantCulture, out double result))
            {
                value = result;
                return true;
            }
            return false;
        }

        public string GetParameterValueDef(string name, string defaultValue)
        {
            string value = defaultValue;
            return GetParameterAsString(name, ref value) ? value : defaultValue;
        }

        public bool GetParameterValueDef(string name, bool defaultValue)
        {
            bool value = defaultValue;
            return GetParameterValueAsBool(name, ref value) ? value : defaultValue;
        }

        /// <summary>
        /// The entries in order as "Name=Value", joined by '|'.
        /// </summary>
        public override string ToString()
        {
            var builder = new StringBuilder();
            foreach (Parameter parameter in parameters)
            {
                if (builder.Length > 0)
                {
                    builder.Append(ParameterListConsts.ParametersSeparator);
                }
                builder.Append(parameter.Name).Append(ParameterListConsts.NameValueSeparator).Append(parameter.Value);
            }
            return builder.ToString();
        }
    }
}
