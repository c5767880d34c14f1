/*
 * Writes a BOM grid as an XML document. The document has an optional xml-stylesheet instruction, a
 * DOCTYPE with an internal DTD subset, and a GRID element. GRID holds one band, one COLUMN per
 * grid column, and one ROW per grid row. Each cell is stored as a ROW attribute named by its
 * column id. The same column ids appear as attribute names in the DTD and in the ROW elements, so
 * the DTD and the rows stay in step only while both iterate the same Grid.Columns.
 */
using System;
using System.IO;
using System.Text;

namespace Melnotro.BOM.Export.Exporters
{
    internal sealed class XmlGridWriter : AbstractXmlGridWriter
    {
        private readonly string xslFilePath;

        public XmlGridWriter(Stream stream, BomGrid grid, string xslFilePath = null) : base(stream, grid, Encoding.UTF8)
        {
            this.xslFilePath = xslFilePath;
        }

        public override void WriteDocument()
        {
            WriteStartDocument();

            if (!string.IsNullOrEmpty(xslFilePath))
            {
                // Only the file name goes into href, so the stylesheet must sit in the same folder
                // as the XML: "C:\out\bom.xsl" gives href="bom.xsl".
                WriteProcessingInstruction("xml-stylesheet", $"type=\"text/xsl\" href=\"{Path.GetFileName(xslFilePath)}\"");
            }

            WriteHeader();
            
            WriteGrid();
            
            WriteEndDocument();
        }

        private void WriteHeader()
        {
            // Starting with a newline puts the first declaration on its own line inside the
            // DOCTYPE brackets. Each declaration is indented with the writer's own indent
            // settings.
            var docTypeItems = new StringBuilder(Environment.NewLine);

            void AddItem(string item) { docTypeItems.AppendLine($"{new string(IndentChar, Indentation)}{item}"); }

            AddItem("<!ELEMENT GRID (BANDS, COLUMNS, ROWS*)>");
            AddItem("<!ATTLIST GRID ExportVersion CDATA #REQUIRED>");
            AddItem("<!ELEMENT BANDS (BAND*)>");
            AddItem("<!ELEMENT BAND EMPTY>");
            AddItem("<!ATTLIST BAND Index CDATA #REQUIRED>");
            AddItem("<!ATTLIST BAND Caption CDATA #IMPLIED>");
            AddItem("<!ELEMENT COLUMNS (COLUMN*)>");
            AddItem("<!ELEMENT COLUMN EMPTY>");
            AddItem("<!ATTLIST COLUMN Name CDATA #REQUIRED>");
            AddItem("<!ATTLIST COLUMN Caption CDATA #IMPLIED>");
            AddItem("<!ATTLIST COLUMN Index CDATA #REQUIRED>");
            AddItem("<!ATTLIST COLUMN BandIndex CDATA #REQUIRED>");
            AddItem("<!ATTLIST COLUMN RowIndex CDATA #REQUIRED>");
            AddItem("<!ATTLIST COLUMN ColIndex CDATA #REQUIRED>");
            AddItem("<!ATTLIST COLUMN Width CDATA #IMPLIED>");
            AddItem("<!ELEMENT GROUP (GROUP*, ROW*)>");
            AddItem("<!ATTLIST GROUP GroupText CDATA #IMPLIED>");
            AddItem("<!ELEMENT ROWS (ROW*)>");
            AddItem("<!ELEMENT ROW EMPTY>");
            // Every column id becomes an optional ROW attribute, so a row may omit any cell and
            // still match the DTD.
            foreach (var column in Grid.Columns)
            {
                AddItem($"<!ATTLIST ROW {column.Id} CDATA #IMPLIED>");
            }

            // With null public and system ids, the document relies on the internal subset alone.
            WriteDocType("GRID", null, null, docTypeItems.ToString());
        }

        private void WriteGrid()
        {
            WriteStartElement("GRID");

            WriteAttributeString("ExportVersion", "1.0");

            WriteBands();
            WriteColumns();
            WriteRows();

            WriteEndElement();
        }

        private void WriteBands()
        {
            WriteStartElement("BANDS");

            // A single band with index 0 and an empty caption is written, and every column points
            // at it through BandIndex 0.
            WriteStartElement("BAND");

            WriteAttributeString("Index", "0");
            WriteAttributeString("Caption", "");

            WriteEndElement();

            WriteEndElement();
        }

        private void WriteColumns()
        {
            WriteStartElement("COLUMNS");

            // Index and ColIndex both take the column's position in Grid.Columns, so the third
            // column gets 2 for each, while RowIndex stays 0.
            int index = 0;
            foreach (var column in Grid.Columns)
            {
                WriteStartElement("COLUMN");

                WriteAttributeString("Name", column.Id);
                WriteAttributeString("Caption", column.Caption);
                WriteAttributeString("Index", $"{index}");
                WriteAttributeString("BandIndex", "0");
                WriteAttributeString("RowIndex", "0");
                WriteAttributeString("ColIndex", $"{index}");
                WriteAttributeString("Width", $"{column.Width}");

                WriteEndElement();
                index++;
            }

            WriteEndElement();
        }

        private void WriteRows()
        {
            WriteStartElement("ROWS");

            foreach (var row in Grid.Rows)
            {
                WriteStartElement("ROW");

                // Only the cells present in row.Values are written, which the #IMPLIED attribute
                // declarations allow.
                foreach(var cell in row.Values)
                {
                    WriteAttributeString(cell.Column.Id, ConvertFrom<object>.ToString(cell.Value));
                }

                WriteEndElement();
            }

            WriteEndElement();
        }
    }
}
