/*
 * Describes one named BOM set with its view mode, whether not-fitted items show, and arrays of
 * visible columns, sort columns and filters, each under its own XML wrapper element.
 */
using System;
using System.Xml.Serialization;

namespace Melnotro.SystemBOM.DataModel;

[Serializable]
public sealed class BomSetDto
{
	[XmlAttribute(AttributeName = "Name")]
	public string? Name { get; set; }
	[XmlAttribute(AttributeName = "ViewMode")]
	public ViewMode ViewMode { get; set; }
	[XmlAttribute(AttributeName = "ShowNotFitted")]
	public bool ShowNotFitted { get; set; }
	[XmlArray(ElementName = "VISIBLECOLUMNS")]
	[XmlArrayItem(ElementName = "COLUMNSVIEW")]
	public ColumnsViewDto[]? VisibleColumns { get; set; }
	[XmlArray(ElementName = "SORTORDER")]
	[XmlArrayItem(ElementName = "SORTCOLUMN")]
	public SortColumnDto[]? SortOrder { get; set; }
	[XmlArray(ElementName = "FILTERS")]
	[XmlArrayItem(ElementName = "FILTERVIEW")]
	public FilterViewDto[]? Filters { get; set; }
}
