/*
 * Ties a filter string to a view mode, renaming FilterString to Filter when converting to the DTO
 * and back.
 */
using Melnotro.SystemBOM.DataModel;

namespace Melnotro.SystemBOM;

public sealed class FilterStringView
{
	public ViewMode ViewMode { get; set; }

	public string FilterString { get; set; }

	public static explicit operator FilterViewDto(FilterStringView data)
	{
		return new FilterViewDto
		{
			ViewMode = data.ViewMode,
			Filter = data.FilterString
		};
	}

	public static explicit operator FilterStringView(FilterViewDto dataDto)
	{
		return new FilterStringView
		{
			ViewMode = dataDto.ViewMode,
			FilterString = dataDto.Filter
		};
	}
}
