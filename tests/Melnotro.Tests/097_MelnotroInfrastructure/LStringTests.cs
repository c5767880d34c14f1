/*
 * Checks LString, a text with a default value and per-culture translations. Lookup falls back from
 * a specific culture to its parent culture and then to the default text, and concatenation keeps
 * the translations. An XML round trip gives an equal value and leaves the reader just past the
 * element it read.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using Melnotro.Infrastructure.Globalization;
using Xunit;

namespace Melnotro.Tests.MelnotroInfrastructure
{
    public class LStringTests
    {
        [Fact]
        public void The_text_of_the_culture_or_its_parent_is_chosen_else_the_default()
        {
            var name = new LString("Thickness", new Dictionary<string, string> { ["de"] = "Dicke" });

            // de-AT has no entry of its own, so its parent de supplies Dicke; fr-FR and its parent
            // fr have none, so the default text is used.
            Assert.Equal("Dicke", name.GetText(CultureInfo.GetCultureInfo("de-AT")));
            Assert.Equal("Thickness", name.GetText(CultureInfo.GetCultureInfo("fr-FR")));
            // The converted prefix has only a default text, so for de-DE the result joins that
            // default with the de translation.
            Assert.Equal("Material Dicke", ((LString)"Material " + name).GetText(CultureInfo.GetCultureInfo("de-DE")));
        }

        [Fact]
        public void Written_xml_reads_back_equal_and_the_reader_goes_on_after_the_element()
        {
            var name = new LString("Thickness", new Dictionary<string, string> { ["de"] = "Dicke" });
            var text = new StringWriter();
            using (var writer = XmlWriter.Create(text))
            {
                writer.WriteStartElement("Property");
                writer.WriteStartElement("DisplayName");
                name.WriteXml(writer);
                writer.WriteEndElement();
                writer.WriteElementString("Next", "x");
                writer.WriteEndElement();
            }

            using var reader = XmlReader.Create(new StringReader(text.ToString()));
            reader.ReadToDescendant("DisplayName");
            var read = LString.FromXml(reader);

            Assert.Equal(name, read);
            // FromXml must consume the DisplayName end tag; MoveToContent then skips any
            // whitespace, and the reader stands on the sibling Next, so a caller can keep reading.
            reader.MoveToContent();
            Assert.Equal("Next", reader.LocalName);
        }
    }
}
