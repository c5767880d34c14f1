/*
 * Pairs a custom part's manufacturer and MPN with its sync time.
 */
using System;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.CustomParts;

public class CustomPartTimestamp
{
    public string ManufacturerName { get; set; }

    public string MPN { get; set; }

    public DateTime SyncTimestamp { get; set; }
}
