/*
 * Optional assignment details nested in UploadAppLicenseRequest: the target account, the requester
 * and the assignment time.
 */
using Melnotro.Services.PartCatalog.Contracts.Validation;
using System;
using System.ComponentModel.DataAnnotations;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.AppLicenses;

public class AppLicenseAssignInfo
{
    [Required]
    [NotEmptyGuid]
    public Guid AccountId { get; set; }

    [Required]
    public UserInfo RequestedBy { get; set; }

    /// <summary>
    /// The bounds are parsed from these strings, and times outside them fail validation.
    /// </summary>
    [Range(typeof(DateTime), "2023-12-01", "2100-01-01")]
    public DateTime AssignedAt { get; set; }
}
