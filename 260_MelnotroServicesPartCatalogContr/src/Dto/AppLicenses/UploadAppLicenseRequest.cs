/*
 * Carries a license to upload with its identifiers, usage and data, an optional volume and expiry,
 * and optional assignment details.
 */
using Melnotro.Services.PartCatalog.Contracts.Validation;
using System;
using System.ComponentModel.DataAnnotations;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.AppLicenses;

public class UploadAppLicenseRequest
{
    [NotEmptyGuid]
    public Guid Guid { get; set; }

    [Required(AllowEmptyStrings = false)]
    [MaxLength(100)]
    public string ApplicationId { get; set; }

    [Required]
    [EnumDataType(typeof(AppLicenseUsage))]
    public AppLicenseUsage LicenseUsage { get; set; }

    /// <summary>
    /// Unlike ApplicationId, Hrid allows up to 128 characters. Null, empty and whitespace-only
    /// values are rejected.
    /// </summary>
    [Required(AllowEmptyStrings = false)]
    [MaxLength(128)]
    public string Hrid { get; set; }

    [Required]
    public AppLicenseData Data { get; set; }

    [Range(0, int.MaxValue)]
    public int? Volume { get; set; }

    public DateTime? ExpireAt { get; set; }

    /// <summary>
    /// It is not marked Required, so a null value passes.
    /// </summary>
    public AppLicenseAssignInfo AssignInfo { get; set; }
}
