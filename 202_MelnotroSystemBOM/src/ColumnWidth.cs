/*
 * Pairs a column name with its width and copies both fields one to one into and out of the DTO
 * form.
 */
using Melnotro.SystemBOM.DataModel;

namespace Melnotro.SystemBOM;

public sealed class ColumnWidth
{
	public string Name { get; set; }
	public int Width { get; set; }
	public static explicit operator ColumnWidthDto(ColumnWidth data)
	{
		return new ColumnWidthDto
		{
			Name = data.Name,
			Width = data.Width,
		};
	}

	public static explicit operator ColumnWidth(ColumnWidthDto dataDto)
	{
		return new ColumnWidth()
		{
			Name = dataDto.Name,
			Width = dataDto.Width,
		};
	}
}
