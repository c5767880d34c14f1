/*
 * Converts supplier offer data to and from its serialized form field by field, turning the
 * nullable stock and last-update values into value-plus-flag pairs.
 */
using System;

using Melnotro.SystemBOM.DataModel;

namespace Melnotro.SystemBOM;

public sealed class SupplierData
{
	public required string Name { get; set; }
	public required string Spn { get; set; }
	public bool Pinned { get; set; }
	public uint Priority { get; set; }
	/// <summary>
	/// Null means the stock is unknown; the conversions carry this through the StockSpecified flag
	/// rather than through a sentinel number.
	/// </summary>
	public int? Stock { get; set; }
	public DateTime? LastUpdate { get; set; }
	public required string? SupplierUrl { get; set; }
	public int OrderQuantity { get; set; }
	public double UnitPrice { get; set; }
	public double OrderPrice { get; set; }
	public required string Currency { get; set; }
	public required string? Packaging { get; set; }
	public required string? Type { get; set; }
	public required string? ProviderName { get; set; }
	public required string? ProviderGuid { get; set; }

	/// <summary>
	/// A missing Stock or LastUpdate sets its Specified flag to false and stores the type default,
	/// so a null Stock becomes StockSpecified false with Stock 0.
	/// </summary>
	public static explicit operator SupplierDataDto(SupplierData data)
	{
		return new SupplierDataDto
		{
			Name = data.Name,
			Spn = data.Spn,
			Pinned = data.Pinned,
			Priority = data.Priority,
			StockSpecified = data.Stock.HasValue,
			Stock = data.Stock ?? default,
			LastUpdateSpecified = data.LastUpdate.HasValue,
			LastUpdate = data.LastUpdate ?? default,
			SupplierUrl = data.SupplierUrl,
			OrderQuantity = data.OrderQuantity,
			UnitPrice = data.UnitPrice,
			OrderPrice = data.OrderPrice,
			Currency = data.Currency,
			Packaging = data.Packaging,
			Type = data.Type,
			ProviderName = data.ProviderName,
			ProviderGuid = data.ProviderGuid
		};
	}

	/// <summary>
	/// Reverses the mapping: a false Specified flag yields null whatever value was read, so a
	/// stored 0 with the flag off comes back as null.
	/// </summary>
	public static explicit operator SupplierData(SupplierDataDto dataDto)
	{
		return new SupplierData
		{
			Name = dataDto.Name,
			Spn = dataDto.Spn,
			Pinned = dataDto.Pinned,
			Priority = dataDto.Priority,
			Stock = dataDto.StockSpecified ? dataDto.Stock : null,
			LastUpdate = dataDto.LastUpdateSpecified ? dataDto.LastUpdate : null,
			SupplierUrl = dataDto.SupplierUrl,
			OrderQuantity = dataDto.OrderQuantity,
			UnitPrice = dataDto.UnitPrice,
			OrderPrice = dataDto.OrderPrice,
			Currency = dataDto.Currency,
			Packaging = dataDto.Packaging,
			Type = dataDto.Type,
			ProviderName = dataDto.ProviderName,
			ProviderGuid = dataDto.ProviderGuid
		};
	}
}
