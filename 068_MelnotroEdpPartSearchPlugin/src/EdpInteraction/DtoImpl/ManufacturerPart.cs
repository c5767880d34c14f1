/*
 * Wraps one manufacturer-part DTO so the host can read its fields, its datasheet links and its
 * parameters by count and index. A null DTO is allowed: every text getter then returns null and
 * both counts are zero. Provider info and parameters are wrapped anew on each call.
 */
using System.Collections.Generic;
using System.Linq;
using Dto = Melnotro.Edp.SupplyChain.Contracts.Dto;

namespace Melnotro.Edp.PartSearch.Plugin.EdpInteraction.DtoImpl
{
    /// <summary>A found manufacturer part as the host reads it (RT_SupplyChain.IManufacturerPart).</summary>
    internal sealed class ManufacturerPart : RT_SupplyChain.IManufacturerPart
    {
        private readonly Dto.ManufacturerPart part;
        private readonly IList<string> datasheets;
        private readonly IList<Dto.Parameter> parameters;

        public ManufacturerPart(Dto.ManufacturerPart part)
        {
            this.part = part;
            // A null part or a null list falls back to an empty list, so the count and index
            // methods never see null.
            datasheets = part?.DatasheetUrls ?? new List<string>();
            parameters = part?.Parameters ?? new List<Dto.Parameter>();
        }

        public string GetID() => part?.Id;

        public string GetManufacturerName() => part?.Manufacturer;

        public string GetManufacturerPartNumber() => part?.PartNumber;

        public string GetDescription() => part?.Description;

        public string GetImageURL() => part?.ImageUrl;

        public int GetDatasheetUrlsCount() => datasheets.Count;

        public string GetDatasheetUrlAt(int argIndex) => datasheets[argIndex];

        public int GetParametersCount() => parameters.Count;

        /// <summary>
        /// Returns null when the part has no provider info. Otherwise it returns a new wrapper, so
        /// two calls give two different objects.
        /// </summary>
        public RT_SupplyChain.IPartProviderInfo GetProviderInfo() => part?.ProviderInfo == null ? null : new ProviderInfo(part.ProviderInfo);

        private sealed class ProviderInfo : RT_SupplyChain.IPartProviderInfo
        {
            private readonly Melnotro.Edp.SupplyChain.Contracts.PartProviders.PartProviderInfo info;

            public ProviderInfo(Melnotro.Edp.SupplyChain.Contracts.PartProviders.PartProviderInfo info) => this.info = info;

            public string GetGUID() => info.Guid;

            public string GetName() => info.Name;
        }

        public Rt_MelnotroLibrary.IItemParameter GetParameterAt(int argIndex)
        {
            // The index must lie in 0..GetParametersCount()-1. ValueText and ValueUnit pass
            // through unchanged, and a null unit later reads as empty.
            var parameter = parameters[argIndex];
            return new ItemParameter(parameter.Name, parameter.ValueText, parameter.ValueUnit);
        }
    }
}
