/*
 * Request naming an application, the target workspace GUIDs and the license data to hand to them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.AppLicenses;

public class DeliverAppLicenseDataToWorkspacesRequest
{
    [Required(AllowEmptyStrings = false)]
    [MaxLength(100)]
    public string ApplicationId { get; set; }

    /// <summary>
    /// Between one and ten workspace GUIDs per request.
    /// </summary>
    [Required]
    [MinLength(1)]
    [MaxLength(10)]
    public List<Guid> WorkspaceGuids { get; set; }

    [Required]
    public AppLicenseData AppLicenseData { get; set; }
}
