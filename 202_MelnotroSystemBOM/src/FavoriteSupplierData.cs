/*
 * Pairs a supplier name with a priority index and copies both fields unchanged to and from the DTO
 * form.
 */
using Melnotro.SystemBOM.DataModel;

namespace Melnotro.SystemBOM;

public sealed class FavoriteSupplierData
{
	public string Name { get; set; }
	public int PriorityIndex { get; set; }

	public static explicit operator FavoriteSupplierDataDto(FavoriteSupplierData data)
	{
		return new FavoriteSupplierDataDto
		{
			Name = data.Name,
			PriorityIndex = data.PriorityIndex
		};
	}

	public static explicit operator FavoriteSupplierData(FavoriteSupplierDataDto dataDto)
	{
		return new FavoriteSupplierData
		{
			Name = dataDto.Name,
			PriorityIndex = dataDto.PriorityIndex
		};
	}
}
