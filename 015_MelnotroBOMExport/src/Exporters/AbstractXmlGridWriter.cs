/*
 * Base for XML writers over a BomGrid. It sets indented output with two spaces per level and
 * leaves the whole document body to WriteDocument.
 */
using System.Text;
using System.Xml;

namespace Melnotro.BOM.Export.Exporters;

internal abstract class AbstractXmlGridWriter : XmlTextWriter
{
	protected AbstractXmlGridWriter(Stream stream, BomGrid grid, Encoding encoding) : base(stream, encoding)
	{
		Grid = grid;
		Formatting = Formatting.Indented;
		IndentChar = ' ';
		Indentation = 2;
	}

	protected BomGrid Grid { get; }

	public abstract void WriteDocument();
}
