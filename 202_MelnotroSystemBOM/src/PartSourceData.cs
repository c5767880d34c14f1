/*
 * Defines a part source and an XML-serializable DTO for it, with explicit operators copying each
 * field between the two.
 */
using System.Xml.Serialization;
using Melnotro.SystemBOM.DataModel;

namespace Melnotro.SystemBOM;

public sealed class PartSourceData
{
	public string Name { get; set; }
	public string Guid { get; set; }
	public int PriorityIndex { get; set; }
	public PartSourceType Type { get; set; }
	
	public static explicit operator PartSourceDataDto(PartSourceData data)
	{
		return new PartSourceDataDto
		{
			Name = data.Name,
			Guid = data.Guid,
			Type = data.Type,
			PriorityIndex = data.PriorityIndex,
		};
	}

	public static explicit operator PartSourceData(PartSourceDataDto dataDto)
	{
		return new PartSourceData
		{
			Name = dataDto.Name,
			Guid = dataDto.Guid,
			Type = dataDto.Type,
			PriorityIndex = dataDto.PriorityIndex,
		};
	}
}

/// <summary>
/// XmlSerializer writes each property as an XML attribute of the same name rather than as a child
/// element.
/// </summary>
[Serializable]
public sealed class PartSourceDataDto
{
	[XmlAttribute(AttributeName = "Name")]
	public string Name { get; set; }
	[XmlAttribute(AttributeName = "Guid")]
	public string Guid { get; set; }
	[XmlAttribute(AttributeName = "PriorityIndex")]
	public int PriorityIndex { get; set; }
	[XmlAttribute(AttributeName = "Type")]
	public PartSourceType Type { get; set; }
}
