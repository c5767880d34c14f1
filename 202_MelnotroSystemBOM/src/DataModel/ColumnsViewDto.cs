/*
 * Lists the column names and widths shown for one view mode, with each column written as an XML
 * element carrying attributes.
 */
using System;
using System.Xml.Serialization;

namespace Melnotro.SystemBOM.DataModel;

[Serializable]
public sealed class ColumnsViewDto
{
	[XmlAttribute(AttributeName = "ViewMode")]
	public ViewMode ViewMode { get; set; }
	[XmlArray(ElementName = "COLUMNS")]
	[XmlArrayItem(ElementName = "COLUMN")]
	public ColumnWidthDto[]? Columns { get; set; }
}

[Serializable]
public sealed class ColumnWidthDto
{
	[XmlAttribute(AttributeName = "Name")]
	public string? Name { get; set; }
	[XmlAttribute(AttributeName = "Width")]
	public int Width { get; set; }
}
