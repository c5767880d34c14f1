/*
 * Holds preferred part sources and suppliers plus a flag for using supplier order, and converts
 * each list element through its own type's operator.
 */
using Melnotro.SystemBOM.DataModel;

namespace Melnotro.SystemBOM;

public sealed class FavoriteSuppliers
{
	public List<PartSourceData> PartSources { get; set; }
	public List<FavoriteSupplierData> Suppliers { get; set; }
	public bool UseSupplierOrder { get; set; }
	public static explicit operator FavoriteSuppliersDto(FavoriteSuppliers data)
	{
		// Null lists and empty lists both become null arrays.
		return new FavoriteSuppliersDto
		{
			PartSources = data.PartSources?.Count > 0
				? data.PartSources.Select(ps => (PartSourceDataDto)ps).ToArray()
				: null,
			Suppliers = data.Suppliers?.Count > 0 ? data.Suppliers.Select(s => (FavoriteSupplierDataDto)s).ToArray() : null,
			UseSupplierOrder = data.UseSupplierOrder
		};
	}

	public static explicit operator FavoriteSuppliers(FavoriteSuppliersDto dataDto)
	{
		// A null DTO yields empty lists and a UseSupplierOrder of false rather than throwing.
		return new FavoriteSuppliers
	    {
		    PartSources = dataDto?.PartSources?.Select(ps => (PartSourceData)ps).ToList() ?? new List<PartSourceData>(),
		    Suppliers = dataDto?.Suppliers?.Select(s => (FavoriteSupplierData)s).ToList() ?? new List<FavoriteSupplierData>(),
	    	UseSupplierOrder = dataDto?.UseSupplierOrder ?? false
	    };
	}
}
