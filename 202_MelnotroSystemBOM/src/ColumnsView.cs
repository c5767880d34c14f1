/*
 * Groups column widths under a view mode and converts the group to and from its DTO, mapping each
 * width through ColumnWidth's operators.
 */
using Melnotro.SystemBOM.DataModel;

namespace Melnotro.SystemBOM;

public sealed class ColumnsView
{
	public ViewMode ViewMode { get; set; }
	public List<ColumnWidth> Columns { get; set; } = new List<ColumnWidth>();

	/// <summary>
	/// The list is always turned into an array, even when it is empty.
	/// </summary>
	public static explicit operator ColumnsViewDto(ColumnsView data)
	{
		return new ColumnsViewDto
		{
			ViewMode = data.ViewMode,
			Columns = (data.Columns.Select(c => ((ColumnWidthDto)c)).ToArray()),
		};
	}

	public static explicit operator ColumnsView(ColumnsViewDto dataDto)
	{
		return new ColumnsView
		{
			ViewMode = dataDto.ViewMode,
			Columns = (dataDto.Columns.Select(c => ((ColumnWidth)c)).ToList()),
		};
	}
}
