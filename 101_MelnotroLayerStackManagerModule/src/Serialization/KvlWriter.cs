/*
 * Collects key/value pairs in memory and writes them as one run of |key=value entries to a text
 * writer when disposed. WriteProperty turns each value into an invariant string and drops null or
 * empty results. Nothing reaches the underlying writer until Dispose calls Flush, so a KvlWriter
 * that is never disposed writes nothing.
 */
using Melnotro.Data.Dimensional;
using System;

using System.Collections.Generic;



namespace Melnotro.LayerStackManager.Module.Serialization
{
    internal class KvlWriter : IDisposable
    {
        private readonly System.IO.TextWriter writer;

        public KvlWriter(System.IO.TextWriter writer)
        {
            this.writer = writer;
        }

        public void Dispose()
        {
            Flush();
        }

        /// <summary>
        /// Pairs keep their call order, and a repeated key is added again rather than replaced.
        /// </summary>
        private List<KeyValuePair<string, string>> properties = new List<KeyValuePair<string, string>>();

        public virtual void WriteProperty(string key, object value)
        {
            string s = null;

            if (value != null)
            {
                var type = value.GetType();

                if (type == typeof(string))
                {
                    s = (string)value;
                }
                else
                {
                    if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
                    {
                        type = Nullable.GetUnderlyingType(type);
                        value = Convert.ChangeType(value, type);
                    }

                    // Guids use the braced "B" format in upper case. Enums are written as their
                    // Int32 number, so a member with value 2 is written "2"; KvlReader's
                    // Enum.Parse accepts that form.
                    if (type == typeof(Guid))
                        s = ((Guid)value).ToString("B").ToUpperInvariant();
                    else if (type.IsEnum)
                        s = Convert.ToInt32(value).ToString();
                    else if (value is IDimValue dimValue)
                        s = dimValue.ToInvariantAsIsString();
                    else
                        s = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
                }
            }

            if (!String.IsNullOrEmpty(s))
                properties.Add(new KeyValuePair<string, string>(key, s));
        }

        private void Flush()
        {
            foreach (var prop in properties)
            {
                // Each pair is prefixed with '|', the separator KvlReader splits entries on, and
                // no line break is added.
                writer.Write("|" + prop.Key + "=" + prop.Value);
            }
        }
    }
}
