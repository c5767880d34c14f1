/*
 * Pairs an identifier with an IssueLevel value, both written as XML attributes of one element.
 */
using System;
using System.Xml.Serialization;

namespace Melnotro.SystemBOM.DataModel;

[Serializable]
public sealed class BomCheckIssueLevelDto
{
	[XmlAttribute(AttributeName = "Id")]
	public string? Id { get; set; }
	[XmlAttribute(AttributeName = "Level")]
	public IssueLevel Level { get; set; }
}
