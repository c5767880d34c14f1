/*
 * Pairs a column name with a sort direction and copies both fields unchanged between this class
 * and its DTO.
 */
using Melnotro.SystemBOM.DataModel;

namespace Melnotro.SystemBOM;

public sealed class SortColumn
{
	public string Name { get; set; }
	public SortDirection SortDirection { get; set; }
	public static explicit operator SortColumnDto(SortColumn data)
	{
		return new SortColumnDto
		{
			Name = data.Name,
			SortDirection = data.SortDirection,
		};
	}

	public static explicit operator SortColumn(SortColumnDto dataDto)
	{
		return new SortColumn
		{
			Name = dataDto.Name,
			SortDirection = dataDto.SortDirection,
		};
	}
}
