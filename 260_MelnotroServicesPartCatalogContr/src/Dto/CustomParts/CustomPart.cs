/*
 * Custom part with manufacturer, MPN, name/value parameters, last sync time and suppliers; both
 * key strings are required and 1 to 128 characters long.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Melnotro.Services.PartCatalog.Contracts.Validation;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.CustomParts;

public class CustomPart
{
    [Required]
    [MinLength(1)]
    [MaxLength(128)]
    [NoLeadingAndEndingWhiteSpaces]
    public string ManufacturerName { get; set; }

    [Required]
    [MinLength(1)]
    [MaxLength(128)]
    [NoLeadingAndEndingWhiteSpaces]
    public string MPN { get; set; }

    /// <summary>
    /// A list of pairs, so duplicate parameter names can coexist.
    /// </summary>
    public IReadOnlyList<KeyValuePair<string, string>> Parameters { get; set; }

    public DateTime LastSyncTime { get; set; }

    public IEnumerable<CustomPartSupplier> Suppliers { get; set; }
}
