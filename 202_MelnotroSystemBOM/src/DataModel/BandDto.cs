/*
 * Holds one band's index and caption, both stored as XML attributes of one element.
 */
using System;
using System.Xml.Serialization;

namespace Melnotro.SystemBOM.DataModel;

[Serializable]
public sealed class BandDto
{
	[XmlAttribute(AttributeName = "Index")]
	public int Index { get; set; }
	[XmlAttribute(AttributeName = "Caption")]
	public string? Caption { get; set; }
}
