/*
 * Optional cutoff time for part choice modification in a components query.
 */
using System;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.Components;

public class GetComponentsRequest
{
    public DateTime? PartChoiceModifiedAfter { get; set; }
}
