/*
 * Writes an XSLT 1.0 stylesheet with one template matching the root, which produces an HTML page
 * holding a single table. The header cells are built at transform time by looping over the COLUMN
 * elements in the XML. The data cells are fixed when the stylesheet is written: one td per grid
 * column, selecting the ROW attribute named by that column's id. The stylesheet is therefore tied
 * to the columns of the grid it was generated from.
 */
using System.IO;
using System.Text;

namespace Melnotro.BOM.Export.Exporters
{
    internal sealed class XslGridWriter : AbstractXmlGridWriter
    {
        private const string NsXsl = "http://www.w3.org/1999/XSL/Transform";

        public XslGridWriter(Stream stream, BomGrid grid) : base(stream, grid, Encoding.UTF8)
        { 
        }

        public override void WriteDocument()
        {
            WriteStartDocument();

            // Later elements are given only the XSL namespace, and the writer reuses this in-scope
            // xsl prefix for them.
            WriteStartElement("xsl", "stylesheet", NsXsl);
            WriteAttributeString("version", "1.0");

            WriteStartElement("template", NsXsl);
            WriteAttributeString("match", "/");

            // Elements written without a namespace are literal result elements that are copied
            // into the HTML output.
            WriteStartElement("html");

            // 
            // Header
            //
            WriteStartElement("head");
            WriteStartElement("meta");
            WriteAttributeString("charset", "utf-8");
            WriteEndElement();

            WriteStartElement("title");
            WriteValue("Bill of Materials");
            WriteEndElement();

            WriteEndElement();

            //
            // Table and body
            //

            WriteStartElement("body");

            WriteStartElement("table");

            WriteAttributeString("style", "font:8pt Segoe UI");
            WriteAttributeString("border", "1");
            WriteAttributeString("cellspacing", "0");
            WriteAttributeString("cellpadding", "1");
            WriteAttributeString("bgcolor", "#FFFFFF");

            WriteStartElement("thead");
            WriteAttributeString("style", "font:bold; background-color:#C0C0C0");
            WriteStartElement("tr");
            WriteAttributeString("valign", "top");

            // One header cell is produced for each COLUMN element in the XML being transformed.
            WriteStartElement("for-each", NsXsl);
            WriteAttributeString("select", "/GRID/COLUMNS/COLUMN");

            WriteStartElement("td");
            WriteAttributeString("align", "center");

            // xsl:attribute sets each header cell's width from the COLUMN's Width attribute.
            WriteStartElement("attribute", NsXsl);
            WriteAttributeString("name", "width");
            WriteStartElement("value-of", NsXsl);
            WriteAttributeString("select", "@Width");
            WriteEndElement();
            WriteEndElement();

            WriteStartElement("value-of", NsXsl);
            WriteAttributeString("select", "@Caption");
            WriteEndElement();

            WriteEndElement();

            WriteEndElement();

            WriteEndElement();

            WriteEndElement();

            //
            // Data
            //
            WriteStartElement("for-each", NsXsl);
            // The data loop repeats this tr template once for each ROW in the XML.
            WriteAttributeString("select", "/GRID/ROWS/ROW");
            WriteStartElement("tr");
            WriteAttributeString("valign", "top");            
            foreach (var column in Grid.Columns)
            {
                WriteStartElement("td");

                // Number and Amount columns are right aligned, and every other type is left
                // aligned.
                var align = column.Type == Schema.BomParameterType.Number || column.Type == Schema.BomParameterType.Amount ?
                                    "right" : "left";

                WriteAttributeString("align", align);

                WriteStartElement("value-of", NsXsl);
                WriteAttributeString("select", "@" + column.Id);
                WriteEndElement();

                WriteStartElement("if", NsXsl);
                // The predicate matches only when the attribute exists and is empty. A missing
                // attribute produces no space.
                WriteAttributeString("test", "@" + column.Id + "[.='']");
                // Written raw so the entity reaches the stylesheet as is and is not escaped to
                // &amp;#160;.
                WriteRaw("&#160;");
                WriteEndElement();

                WriteEndElement();
            }

            // WriteEndDocument closes every element still open, including the row loop, table,
            // body, html, template and stylesheet.
            WriteEndDocument();
        }
    }
}
