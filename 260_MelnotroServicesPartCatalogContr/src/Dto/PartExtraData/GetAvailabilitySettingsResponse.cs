/*
 * Wraps a list of availability entries, each pairing an extra-data parameter id with a flag.
 */
using System.Collections.Generic;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartExtraData
{
    public class GetAvailabilitySettingsResponse
    {        
        public List<PartExtraDataItemAvailability> Items { get; set; }
    }
}
