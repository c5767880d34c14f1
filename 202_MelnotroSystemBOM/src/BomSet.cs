/*
 * Holds a named BOM view setup and converts it to and from its DTO. Each list element goes through
 * its own type's explicit operator.
 */
using Melnotro.SystemBOM.DataModel;

namespace Melnotro.SystemBOM;

public sealed class BomSet
{
	public string Name { get; set; }
	public ViewMode ViewMode { get; set; }
	public List<ColumnsView> Columns { get; set; } = new List<ColumnsView>();
	public List<SortColumn> SortOrder { get; set; } = new List<SortColumn>();
	public List<FilterStringView> FilterStrings { get; set; } = new List<FilterStringView>();
	public bool ShowNotFitted { get; set; }


	/// <summary>
	/// Empty lists become null arrays in the DTO rather than empty arrays, so the DTO marks an
	/// empty collection with null.
	/// </summary>
	public static explicit operator BomSetDto(BomSet data)
	{
		return new BomSetDto
		{
			Name = data.Name,
			ViewMode = data.ViewMode,
			VisibleColumns = (data.Columns.Count > 0
				? data.Columns.Select(c => ((ColumnsViewDto)c)).ToArray()
				: null),
			SortOrder = (data.SortOrder.Count > 0
				? data.SortOrder.Select(c => ((SortColumnDto)c)).ToArray()
				: null),
			Filters = (data.FilterStrings.Count > 0
				? data.FilterStrings.Select(f => ((FilterViewDto)f)).ToArray()
				: null),
			ShowNotFitted = data.ShowNotFitted,
		};
	}

	/// <summary>
	/// Null DTO arrays come back as empty lists, so an empty list survives a round trip as an empty
	/// list.
	/// </summary>
	public static explicit operator BomSet(BomSetDto dataDto)
	{
		return new BomSet
		{
			Name = dataDto.Name,
			ViewMode = dataDto.ViewMode,
			Columns = (dataDto.VisibleColumns?.Select(c => ((ColumnsView)c)).ToList()) ?? new(),
			SortOrder = (dataDto.SortOrder?.Select(c => ((SortColumn)c)).ToList()) ?? new(),
			FilterStrings = (dataDto.Filters?.Select(f => ((FilterStringView)f)).ToList()) ?? new(),
			ShowNotFitted = dataDto.ShowNotFitted,
		};
	}
}
