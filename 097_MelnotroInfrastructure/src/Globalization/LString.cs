using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Linq;

namespace Melnotro.Infrastructure.Globalization
{
    /// <summary>
    /// A localizable string: a default text and, optionally, texts for particular cultures. It reads
    /// as the text of the current UI culture (or of its parent cultures), else as the default text.
    /// Two LStrings are equal when their default texts and translations are equal.
    /// In XML the default text is the element's own text and each translation a child element
    /// &lt;Translation Culture="..."&gt;.
    /// </summary>
    [DataContract(Namespace = "http://schemas.example/ns/Infrastructure/Globalization")]
    public sealed class LString : IEquatable<LString>
    {
        private const string TranslationElement = "Translation";
        private const string CultureAttribute = "Culture";

        [DataMember(Name = "Text")]
        private string text;

        [DataMember(Name = "Translations", EmitDefaultValue = false)]
        private Dictionary<string, string> translations;

        public LString(string text)
            : this(text, null)
        {
        }

        public LString(string text, IDictionary<string, string> translations)
        {
            this.text = text ?? string.Empty;
            if (translations != null && translations.Count > 0)
                this.translations = new Dictionary<string, string>(translations, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The default text.
        /// </summary>
        public string Text => text;

        public IReadOnlyDictionary<string, string> Translations =>
            translations ?? new Dictionary<string, string>();

        /// <summary>
        /// The text for the culture or the nearest parent culture that has one; else the default.
        /// </summary>
        public string GetText(CultureInfo culture)
        {
            if (translations != null)
            {
                for (var c = culture; c != null && !Equals(c, CultureInfo.InvariantCulture); c = c.Parent)
                {
                    if (translations.TryGetValue(c.Name, out var translated))
                        return translated;
                }
            }

            return text;
        }

        public override string ToString() => GetText(CultureInfo.CurrentUICulture);

        public static explicit operator string(LString value) => value?.ToString();

        public static explicit operator LString(string value) => value == null ? null : new LString(value);

        /// <summary>
        /// Joins the default texts and, culture by culture, the translations (a side without a
        /// translation gives its default text).
        /// </summary>
        public static LString operator +(LString left, LString right)
        {
            if (left == null)
                return right;
            if (right == null)
                return left;

            var cultures = left.Translations.Keys.Union(right.Translations.Keys, StringComparer.OrdinalIgnoreCase);
            var joined = cultures.ToDictionary(c => c,
                c => left.GetText(CultureInfo.GetCultureInfo(c)) + right.GetText(CultureInfo.GetCultureInfo(c)));
            return new LString(left.text + right.text, joined);
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteString(text);
            if (translations == null)
                return;

            foreach (var pair in translations.OrderBy(p => p.Key, StringComparer.OrdinalIgnoreCase))
            {
                writer.WriteStartElement(TranslationElement);
                writer.WriteAttributeString(CultureAttribute, pair.Key);
                writer.WriteString(pair.Value);
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Reads the element the reader stands on, written by <see cref="WriteXml"/>, and leaves
        /// the reader after its end.
        /// </summary>
        public static LString FromXml(XmlReader reader)
        {
            reader.MoveToContent();
            var element = (XElement)XNode.ReadFrom(reader);
            var ownText = string.Concat(element.Nodes().OfType<XText>().Select(t => t.Value));
            var found = element.Elements(TranslationElement)
                .Where(e => e.Attribute(CultureAttribute) != null)
                .ToDictionary(e => (string)e.Attribute(CultureAttribute), e => e.Value, StringComparer.OrdinalIgnoreCase);
            return new LString(ownText, found);
        }

        public bool Equals(LString other)
        {
            if (other is null)
                return false;
            if (ReferenceEquals(this, other))
                return true;
            return text == other.text && Translations.Count == other.Translations.Count
                   && Translations.All(p => other.Translations.TryGetValue(p.Key, out var v) && v == p.Value);
        }

        public override bool Equals(object obj) => obj is LString other && Equals(other);

        public override int GetHashCode() => StringComparer.Ordinal.GetHashCode(text);
    }
}
