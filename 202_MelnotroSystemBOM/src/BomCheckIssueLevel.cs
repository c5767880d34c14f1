/*
 * Holds a check id with its issue level and converts both ways to the DTO form, copying each field
 * with no checks.
 */
using Melnotro.SystemBOM.DataModel;

namespace Melnotro.SystemBOM;

public sealed class BomCheckIssueLevel
{
	public string CheckId { get; set; }

	public IssueLevel IssueLevel { get; set; }

	/// <summary>
	/// Field names differ between the two forms: CheckId maps to Id and IssueLevel maps to Level.
	/// </summary>
	public static explicit operator BomCheckIssueLevelDto(BomCheckIssueLevel data)
	{
		return new BomCheckIssueLevelDto
		{
			Id = data.CheckId,
			Level = data.IssueLevel
		};
	}

	public static explicit operator BomCheckIssueLevel(BomCheckIssueLevelDto dataDto)
	{
		return new BomCheckIssueLevel
		{
			CheckId = dataDto.Id,
			IssueLevel = dataDto.Level
		};
	}
}
