/*
 * Search request for custom parts, taking between one and fifty MPNs.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.CustomParts;

public class SearchCustomPartByNormalizedMpnsRequest
{
    [Required]
    [MinLength(1)]
    [MaxLength(50)]
    public List<string> Mpns { get; set; }
}
