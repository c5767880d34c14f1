/*
 * Identifies who made a request with an id, an optional display name and an email address.
 */
using Melnotro.Services.PartCatalog.Contracts.Validation;
using System;
using System.ComponentModel.DataAnnotations;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.AppLicenses;

public class UserInfo
{
    [Required]
    [NotEmptyGuid]
    public Guid Guid { get; set; }

    [MaxLength(200)] // may have 'firstname lastname' format
    public string UserName { get; set; }

    /// <summary>
    /// EmailAddress accepts null, so the email stays optional and only a present value must look
    /// like an address.
    /// </summary>
    [EmailAddress]
    public string Email { get; set; }

    /// <inheritdoc />
    public override string ToString()
    {
        return $"[{Guid}] {UserName}, email: {Email}";
    }
}
