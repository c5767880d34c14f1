/*
 * Describes one parameter column of the saved BOM, with every field stored as an XML attribute.
 */
using System;
using System.Xml.Serialization;

namespace Melnotro.SystemBOM.DataModel;

[Serializable]
public sealed class ColumnDto
{
	/// <summary>
	/// XML-safe name that rows use as their parameter key, while Caption keeps the original
	/// parameter name.
	/// </summary>
	[XmlAttribute(AttributeName = "Name")]
	public string? Name { get; set; }
	[XmlAttribute(AttributeName = "Caption")]
	public string? Caption { get; set; }
	[XmlAttribute(AttributeName = "Alias")]
	public string? Alias { get; set; }
	/// <summary>
	/// The save conversion sets Index and ColIndex to the same value and BandIndex and RowIndex to
	/// 0.
	/// </summary>
	[XmlAttribute(AttributeName = "Index")]
	public int Index { get; set; }
	[XmlAttribute(AttributeName = "BandIndex")]
	public int BandIndex { get; set; }
	[XmlAttribute(AttributeName = "RowIndex")]
	public int RowIndex { get; set; }
	[XmlAttribute(AttributeName = "ColIndex")]
	public int ColIndex { get; set; }
	[XmlAttribute(AttributeName = "Width")]
	public int Width { get; set; }
	[XmlAttribute(AttributeName = "IsSystem")]
	public bool IsSystem { get; set; }
	[XmlAttribute(AttributeName = "Source")]
	public string? Source { get; set; }
}
