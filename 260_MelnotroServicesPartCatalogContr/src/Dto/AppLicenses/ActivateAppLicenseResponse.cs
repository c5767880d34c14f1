/*
 * Reports an activation's result: the license's usage, volume, timing and data, plus a flag for an
 * account that already had it activated.
 */
using System;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.AppLicenses;

public class ActivateAppLicenseResponse
{
    public string ApplicationId { get; set; }

    public AppLicenseUsage LicenseUsage { get; set; }

    public int? Volume { get; set; }

    public DateTime AssignedAt { get; set; }

    public DateTime? ExpireAt { get; set; }

    public AppLicenseData Data { get; set; }

    public bool AlreadyActivatedForAccount { get; set; }
}
