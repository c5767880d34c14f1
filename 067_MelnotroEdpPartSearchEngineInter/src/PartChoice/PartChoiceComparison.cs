/*
 * Extension methods deciding whether a part choice names the same manufacturer part as another
 * choice or a ManufacturerPart, matching manufacturer, part number and source guid by ordinal
 * ignore-case comparison but, unlike PartChoice.Equals, not part id.
 */
using System;
using Melnotro.Edp.SupplyChain.Contracts.Dto;

namespace Melnotro.Edp.PartSearch.Engine.Interfaces.PartChoice
{
    /// <summary>
    /// NOTE: Only extension methods should be here.
    /// </summary>
    public static class PartChoiceComparison
    {
        public static bool IsSameManufacturerPartAs(this PartChoice partChoice, PartChoice other)
        {
            // False whenever this choice lacks a manufacturer or part number. A null source guid
            // matches only null, since null against an empty string gives false.
            return !string.IsNullOrEmpty(partChoice.Manufacturer)
                   && !string.IsNullOrEmpty(partChoice.PartNumber)
                   && string.Equals(partChoice.Manufacturer, other.Manufacturer, StringComparison.OrdinalIgnoreCase)
                   && string.Equals(partChoice.PartNumber, other.PartNumber, StringComparison.OrdinalIgnoreCase)
                   && string.Equals(partChoice.PartSourceGuid, other.PartSourceGuid, StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsSameManufacturerPartAs(this PartChoice partChoice, ManufacturerPart part)
        {
            // Missing source guids on either side become empty strings here, so a part with no
            // ProviderInfo matches a choice whose PartSourceGuid is null or empty.
            return !string.IsNullOrEmpty(part.Manufacturer)
                   && !string.IsNullOrEmpty(part.PartNumber)
                   && string.Equals(part.Manufacturer, partChoice.Manufacturer, StringComparison.OrdinalIgnoreCase)
                   && string.Equals(part.PartNumber, partChoice.PartNumber, StringComparison.OrdinalIgnoreCase)
                   && string.Equals(part.ProviderInfo?.Guid ?? string.Empty, partChoice.PartSourceGuid ?? string.Empty, StringComparison.OrdinalIgnoreCase);
        }
    }
}
