/*
 * Describes one manufacturer part with its suppliers, extra parameters and lifecycles, and
 * converts it to and from the DTO form. Scalar fields are copied unchanged, and nested list items
 * are converted one by one through their own types' explicit operators.
 */
using Melnotro.SystemBOM.DataModel;

namespace Melnotro.SystemBOM;

public sealed class ManufacturerData
{
	/// <summary>
	/// These three lists have private setters, so outside code can change their contents but cannot
	/// replace them; only the DTO conversion assigns new lists.
	/// </summary>
	public List<SupplierData> Suppliers { get; private set; } = new List<SupplierData>();
	public List<ExtraParameter> ExtraParameters { get; private set; } = new List<ExtraParameter>();
	public List<Lifecycle> Lifecycles { get; private set; } = new List<Lifecycle>();
	public string Name { get; set; }
	public string Description { get; set; }
	public string AlnevioId { get; set; }
	public string Mpn { get; set; }
	public uint Rank { get; set; }
	public LifecycleStatusId LifecycleStatus { get; set; }
	public string ManufacturerUrl { get; set; }
	public string PhotoUrl { get; set; }
	public string Packaging { get; set; }

	/// <summary>
	/// Empty lists become null arrays, so a part with no suppliers has a null Suppliers in the DTO.
	/// </summary>
	public static explicit operator ManufacturerDataDto(ManufacturerData data)
	{
		return new ManufacturerDataDto
		{
			Name = data.Name,
			Description = data.Description,
			AlnevioId = data.AlnevioId,
			Mpn = data.Mpn,
			Rank = data.Rank,
			LifecycleStatus = data.LifecycleStatus,
			ManufacturerUrl = data.ManufacturerUrl,
			PhotoUrl = data.PhotoUrl,
			Packaging = data.Packaging,
			Suppliers = (data.Suppliers.Count > 0
				? data.Suppliers.Select(s => (SupplierDataDto)s).ToArray()
				: null),
			ExtraParameters = (data.ExtraParameters.Count > 0
				? data.ExtraParameters.Select(s => (ExtraParameterDto)s).ToArray()
				: null),
			Lifecycles = (data.Lifecycles.Count > 0
				? data.Lifecycles.Select(l => (LifecycleDto)l).ToArray()
				: null)
		};
	}

	/// <summary>
	/// Null arrays turn back into empty lists, so these lists are never null after conversion.
	/// </summary>
	public static explicit operator ManufacturerData(ManufacturerDataDto dataDto)
	{
		return new ManufacturerData
		{
			Name = dataDto.Name,
			Description = dataDto.Description,
			AlnevioId = dataDto.AlnevioId,
			Mpn = dataDto.Mpn,
			Rank = dataDto.Rank,
			LifecycleStatus = dataDto.LifecycleStatus,
			ManufacturerUrl = dataDto.ManufacturerUrl,
			PhotoUrl = dataDto.PhotoUrl,
			Packaging = dataDto.Packaging,
			Suppliers = (dataDto.Suppliers?.Select(s => (SupplierData)s).ToList() ?? new()),
			ExtraParameters = (dataDto.ExtraParameters?.Select(p => (ExtraParameter)p).ToList() ?? new()),
			Lifecycles = (dataDto.Lifecycles?.Select(l => (Lifecycle)l).ToList() ?? new())
		};
	}
}
