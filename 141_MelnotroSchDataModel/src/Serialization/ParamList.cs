using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Melnotro.Sch.DataModel.Serialization.Types;

namespace Melnotro.Sch.DataModel.Serialization
{
    /// <summary>
    /// One record of the parameter formats: "|NAME=value|NAME=value", in the order the names were
    /// set. Values are kept as the serializer stored them (with '|' and the escape character
    /// already replaced). A value with characters outside the ANSI code page is written a second
    /// time as UTF-8 under the name marked with %UTF8%, which the parser prefers.
    /// </summary>
    public class ParamList
    {
        private readonly List<KeyValuePair<string, string>> items = new List<KeyValuePair<string, string>>();

        public ParamList(List<string> order, Dictionary<string, string> values, bool copy)
        {
            foreach (var name in order)
            {
                items.Add(new KeyValuePair<string, string>(name, values[name]));
            }
        }

        /// <summary>
        /// Parses a record read from a file; the buffer ends with a terminating byte.
        /// </summary>
        public ParamList(byte[] data, int dataLength, bool doubleEscape)
        {
            StrUtils.ParseWideData(data, dataLength, doubleEscape, (name, value) => items.Add(new KeyValuePair<string, string>(name, value ?? string.Empty)));
        }

        public int Count() => items.Count;

        public void ForEach(System.Action<string, string> action)
        {
            foreach (var item in items)
            {
                action(item.Key, item.Value);
            }
        }

        /// <summary>
        /// Whether the record holds the name (any case) with the value.
        /// </summary>
        public bool ItemExists(string name, string value)
            => items.Any(item => string.Equals(item.Key, name, System.StringComparison.OrdinalIgnoreCase) && item.Value == value);

        public byte[] ToRawString(bool doubleEscape, bool addNullTerminatedChar, bool deleteNewLineChars)
        {
            using (var stream = new MemoryStream())
            {
                foreach (var item in items)
                {
                    var value = deleteNewLineChars ? item.Value.Replace("\r", string.Empty).Replace("\n", string.Empty) : item.Value;
                    Write(stream, DXP.Utils.EncodingDefault, "|" + item.Key + "=" + value);
                    if (StrUtils.HasNonAnsiSymbols(value))
                    {
                        Write(stream, DXP.Utils.EncodingDefault, "|" + StrUtils.Utf8Prefix + item.Key + "=");
                        Write(stream, Encoding.UTF8, value);
                    }
                }
                if (addNullTerminatedChar)
                {
                    stream.WriteByte(0);
                }
                return stream.ToArray();
            }
        }

        private static void Write(Stream stream, Encoding encoding, string text)
        {
            var bytes = encoding.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        public override string ToString()
            => string.Concat(items.Select(item => "|" + item.Key + "=" + item.Value));
    }

    /// <summary>
    /// A record of the ASCII parameter file and whether it may be broken over several lines.
    /// </summary>
    public class ParamListInfo
    {
        public ParamList ParameterList { get; set; }

        public bool BreakLongLines { get; set; }
    }
}
