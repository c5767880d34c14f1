/*
 * Holds the result of a parts query as two lists: parts tied to part-choice GUIDs, and per-source
 * search responses keyed by manufacturer and MPN. FindPart resolves a PartChoiceDataWrapper
 * against them, trying the GUID first and otherwise the source GUID plus manufacturer/MPN pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;

namespace Melnotro.Edp.PartSearch.Plugin.SupplyChain
{
    internal class GetPartsResponse
    {
        /// <summary>
        /// Both lists stay null here, so FindPart on an empty response always returns false.
        /// </summary>
        public static GetPartsResponse CreateEmpty() => new GetPartsResponse();

        private GetPartsResponse()
        {
        }

        public GetPartsResponse(IEnumerable<ManufacturerPartWithPartChoiceInfo> manufacturerParts, IEnumerable<PartSearchResponse> partsByMpn)
        {
            // ToList runs any lazy query once and keeps the result; a null argument stays null.
            ManufacturerParts = manufacturerParts?.ToList();
            PartsByMpn = partsByMpn?.ToList();
        }

        public IEnumerable<ManufacturerPartWithPartChoiceInfo> ManufacturerParts { get; }
        public IEnumerable<PartSearchResponse> PartsByMpn { get; }

        public bool FindPart(PartChoiceDataWrapper partChoice, out ManufacturerPart part)
        {
            part = null;

            // A non-empty GUID decides the path, so manufacturer and MPN are ignored even when no
            // GUID match is found.
            if (!string.IsNullOrEmpty(partChoice.Guid))
            {
                part = ManufacturerParts?.FirstOrDefault(p => string.Equals(p.PartChoiceGuid, partChoice.Guid, StringComparison.OrdinalIgnoreCase));
            }
            else if (!string.IsNullOrEmpty(partChoice.ManufacturerName) && !string.IsNullOrEmpty(partChoice.Mpn))
            {
                var partKey = new ManufacturerPartKey(partChoice.ManufacturerName, partChoice.Mpn);
                // Takes the first response whose PartSourceGuid matches, ignoring case, and then
                // the first part in it whose key equals the manufacturer/MPN key.
                part = PartsByMpn?.FirstOrDefault(p => string.Equals(p.PartSourceGuid, partChoice.PartSourceGuid, StringComparison.OrdinalIgnoreCase))
                    ?.ManufacturerParts?.FirstOrDefault(p => p.GetPartKey().Equals(partKey));
            }

            return part != null;
        }
    }
}
