using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Melnotro.Performance.StackWalk
{
    /// <summary>
    /// Named values of a callstack or of a whole capture, kept in the order they were first set;
    /// setting a name again replaces its value in place. Names compare case-sensitively.
    /// </summary>
    public sealed class Parameters : IParameters
    {
        private const string RootElementName = "Parameters";
        private const string TypeAttributeName = "type";

        private readonly List<KeyValuePair<string, IParameterValue>> items = new List<KeyValuePair<string, IParameterValue>>();

        public int Count => items.Count;

        public bool TryGetValue(string key, out IParameterValue value)
        {
            var index = IndexOf(key);
            value = index >= 0 ? items[index].Value : null;
            return index >= 0;
        }

        public bool ContainsKey(string key) => IndexOf(key) >= 0;

        public string GetKey(int index)
        {
            Utils.CheckIndex(index, Count);
            return items[index].Key;
        }

        public IParameterValue GetValue(int index)
        {
            Utils.CheckIndex(index, Count);
            return items[index].Value;
        }

        public void Clear() => items.Clear();

        public void SetStringValue(string key, string value) => Set(key, new ParameterValue(value));
        public void SetDoubleValue(string key, double value) => Set(key, new ParameterValue(value));
        public void SetIntegerValue(string key, long value) => Set(key, new ParameterValue(value));
        public void SetBooleanValue(string key, bool value) => Set(key, new ParameterValue(value));

        /// <summary>
        /// The Get methods throw KeyNotFoundException for a name that is not set, and convert a value
        /// stored as another type (see ParameterValue).
        /// </summary>
        public string GetStringValue(string key) => Get(key).AsString();
        public double GetDoubleValue(string key) => Get(key).AsDouble();
        public long GetIntegerValue(string key) => Get(key).AsInteger();
        public bool GetBooleanValue(string key) => Get(key).AsBoolean();

        /// <summary>
        /// &lt;Parameters&gt;&lt;Name type="Integer"&gt;42&lt;/Name&gt;...&lt;/Parameters&gt;: each name is an
        /// element, so names must be valid XML names.
        /// </summary>
        public string GetAsXml()
        {
            var root = new XElement(RootElementName,
                items.Select(item => new XElement(item.Key,
                    new XAttribute(TypeAttributeName, item.Value.ValueType),
                    item.Value.AsString())));
            return root.ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>
        /// Replaces the contents with the children of the root element. A child without a type
        /// attribute (as the PerfView export writes them) is a string value.
        /// </summary>
        public void SetFromXml(string value)
        {
            var root = XElement.Parse(value);
            Clear();
            foreach (var element in root.Elements())
            {
                var typeText = (string)element.Attribute(TypeAttributeName);
                var type = ParameterValueType.String;
                if (typeText != null && !Enum.TryParse(typeText, out type))
                    throw new FormatException($"Unknown parameter type '{typeText}' of '{element.Name.LocalName}'");
                Set(element.Name.LocalName, ParameterValue.Parse(type, element.Value));
            }
        }

        /// <summary>
        /// Equal when both hold the same names with equal values, in any order.
        /// </summary>
        public bool IsEqualTo(IParameters other)
        {
            if (other == null || other.Count != Count)
                return false;
            foreach (var item in items)
            {
                if (!other.TryGetValue(item.Key, out var otherValue) || !item.Value.IsEqualTo(otherValue))
                    return false;
            }
            return true;
        }

        public IEnumerator<KeyValuePair<string, IParameterValue>> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        private int IndexOf(string key) => items.FindIndex(item => item.Key == key);

        private IParameterValue Get(string key)
        {
            if (!TryGetValue(key, out var value))
                throw new KeyNotFoundException($"Parameter '{key}' is not set");
            return value;
        }

        private void Set(string key, IParameterValue value)
        {
            if (key == null)
                throw new ArgumentNullException(nameof(key));
            var index = IndexOf(key);
            if (index >= 0)
                items[index] = new KeyValuePair<string, IParameterValue>(key, value);
            else
                items.Add(new KeyValuePair<string, IParameterValue>(key, value));
        }
    }

    /// <summary>
    /// A parameter value of one of the four types. Reading it as another type converts it with the
    /// invariant culture; a string that does not parse as the asked type throws FormatException.
    /// </summary>
    public sealed class ParameterValue : IParameterValue
    {
        private readonly string stringValue;
        private readonly double doubleValue;
        private readonly long integerValue;
        private readonly bool booleanValue;

        public ParameterValue(string value)
        {
            ValueType = ParameterValueType.String;
            stringValue = value;
        }

        public ParameterValue(double value)
        {
            ValueType = ParameterValueType.Double;
            doubleValue = value;
        }

        public ParameterValue(long value)
        {
            ValueType = ParameterValueType.Integer;
            integerValue = value;
        }

        public ParameterValue(bool value)
        {
            ValueType = ParameterValueType.Boolean;
            booleanValue = value;
        }

        public ParameterValueType ValueType { get; }

        /// <summary>
        /// Reads text that AsString wrote for a value of the given type.
        /// </summary>
        public static ParameterValue Parse(ParameterValueType type, string text)
        {
            switch (type)
            {
                case ParameterValueType.Double: return new ParameterValue(double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture));
                case ParameterValueType.Integer: return new ParameterValue(long.Parse(text, NumberStyles.Integer, CultureInfo.InvariantCulture));
                case ParameterValueType.Boolean: return new ParameterValue(bool.Parse(text));
                default: return new ParameterValue(text);
            }
        }

        public string AsString()
        {
            switch (ValueType)
            {
                case ParameterValueType.Double: return doubleValue.ToString("R", CultureInfo.InvariantCulture);
                case ParameterValueType.Integer: return integerValue.ToString(CultureInfo.InvariantCulture);
                case ParameterValueType.Boolean: return booleanValue.ToString();
                default: return stringValue;
            }
        }

        public double AsDouble()
        {
            switch (ValueType)
            {
                case ParameterValueType.Double: return doubleValue;
                case ParameterValueType.Integer: return integerValue;
                case ParameterValueType.Boolean: return booleanValue ? 1 : 0;
                default: return double.Parse(stringValue, NumberStyles.Float, CultureInfo.InvariantCulture);
            }
        }

        public long AsInteger()
        {
            switch (ValueType)
            {
                case ParameterValueType.Double: return (long)doubleValue;
                case ParameterValueType.Integer: return integerValue;
                case ParameterValueType.Boolean: return booleanValue ? 1 : 0;
                default: return long.Parse(stringValue, NumberStyles.Integer, CultureInfo.InvariantCulture);
            }
        }

        public bool AsBoolean()
        {
            switch (ValueType)
            {
                case ParameterValueType.Double: return doubleValue != 0;
                case ParameterValueType.Integer: return integerValue != 0;
                case ParameterValueType.Boolean: return booleanValue;
                default: return bool.Parse(stringValue);
            }
        }

        /// <summary>
        /// Equal when of the same type and value.
        /// </summary>
        public bool IsEqualTo(IParameterValue other)
        {
            if (other == null || other.ValueType != ValueType)
                return false;
            switch (ValueType)
            {
                case ParameterValueType.Double: return other.AsDouble().Equals(doubleValue);
                case ParameterValueType.Integer: return other.AsInteger() == integerValue;
                case ParameterValueType.Boolean: return other.AsBoolean() == booleanValue;
                default: return other.AsString() == stringValue;
            }
        }

        public override string ToString() => AsString();
    }
}
