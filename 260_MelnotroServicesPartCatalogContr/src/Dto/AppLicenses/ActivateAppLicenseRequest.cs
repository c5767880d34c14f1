/*
 * Carries the input for activating an application license. The attributes below declare what a
 * data-annotation validator accepts.
 */
using Melnotro.Services.PartCatalog.Contracts.Validation;
using System;
using System.ComponentModel.DataAnnotations;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.AppLicenses;

public class ActivateAppLicenseRequest
{
    [Required(AllowEmptyStrings = false)]
    [MaxLength(100)]
    public string ApplicationId { get; set; }

    public Guid? AccountId { get; set; }

    [Required]
    [EnumDataType(typeof(AppLicenseUsage))]
    public AppLicenseUsage LicenseUsage { get; set; }

    /// <summary>
    /// A null Volume passes this range check, and only negative values fail.
    /// </summary>
    [Range(0, int.MaxValue)]
    public int? Volume { get; set; }

    [Required]
    public UserInfo RequestedBy { get; set; }
}
