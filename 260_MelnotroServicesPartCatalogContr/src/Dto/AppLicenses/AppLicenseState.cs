/*
 * Describes one license as listed in GetAppLicenseStatesResponse: its identifiers, usage, volume,
 * lifecycle times and requester. AccountId and AssignedAt are nullable, so they can be absent.
 */
using System;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.AppLicenses;

public class AppLicenseState
{
    public Guid Guid { get; set; }

    public string Hrid { get; set; }

    public string ApplicationId { get; set; }

    public AppLicenseUsage LicenseUsage { get; set; }

    public int? Volume { get; set; }

    public Guid? AccountId { get; set; }

    public DateTime CreatedAt { get; set; }

    public DateTime? AssignedAt { get; set; }

    public DateTime? ExpireAt { get; set; }

    public UserInfo RequestedBy { get; set; }
}
