/*
 * Defines the option strings sent to the Part Catalog service and builds option sets for requests.
 * Default is computed once, when the type is first used, as the full set including manufacturer
 * parameters. ForComponentDynamicData builds a new set on each call from the request flags. It
 * then appends lines for extra parameters, custom suppliers, metadata and a live session id.
 */
using System.Collections.Generic;

using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Helpers;

namespace Melnotro.Edp.SupplyChain.Afs;

/// <summary>
/// Available options and helper methods for Part Catalog service.
/// </summary>
public static class PartCatalogOptions
{
    public const string OptionIncludeManufacturerParts = "IncludeManufacturerParts";
    public const string OptionIncludeManufacturDocuments = "IncludeManufactureDocuments";
    public const string OptionIncludeManufacturParameters = "IncludeManufactureParameters";
    public const string OptionIncludeManufacturerAliases = "IncludeManufacturerAliases";
    public const string OptionIncludeSupplierParts = "IncludeSupplierParts";
    public const string OptionIncludeSupplierParameters = "IncludeSupplierParameters";
    public const string OptionIncludeSupplierStocks = "IncludeSupplierStocks";
    public const string OptionIncludeSupplierPrices = "IncludeSupplierPrices";
    public const string OptionIncludeAllProvidersLifecycles = "IncludeAllProvidersLifecycles";
    /// <summary>
    /// The session id is concatenated directly after this prefix, so "abc" becomes
    /// "LiveSessionId=abc".
    /// </summary>
    public const string OptionLiveSessionIdPrefix = "LiveSessionId=";
    public const string OptionIncludeCustomSuppliers = "IncludeCustomSuppliers";

    /// <summary>
    /// One shared instance, created once and returned on every access.
    /// </summary>
    public static ISet<string> Default { get; } = GetDefaultOptions();

    /// <summary>
    /// Each call returns a new set, so ForComponentDynamicData can add lines without touching
    /// Default.
    /// </summary>
    private static HashSet<string> GetDefaultOptions()
    {
        var options = GetDefaultOptionsWithoutManufacturerParameters();
        options.Add(OptionIncludeManufacturParameters);
        return options;
    }

    /// <summary>
    /// These eight options exclude manufacturer parameters; GetDefaultOptions adds that one to give
    /// nine.
    /// </summary>
    private static HashSet<string> GetDefaultOptionsWithoutManufacturerParameters()
    {
        return new HashSet<string>
        {
            OptionIncludeManufacturerParts,
            OptionIncludeManufacturDocuments,
            OptionIncludeManufacturerAliases,
            OptionIncludeSupplierParts,
            OptionIncludeSupplierParameters,
            OptionIncludeSupplierStocks,
            OptionIncludeSupplierPrices,
            OptionIncludeAllProvidersLifecycles,
        };
    }

    public static ISet<string> ForComponentDynamicData(SupplyChainRequestOptions options, IDictionary<string, string> metadata, string liveSessionId)
    {
        // LightRequestForExtraDataOnly takes precedence over IncludeParameters and starts from
        // manufacturer parts alone, but the flags below can still add lines to it.
        var requestLines = options.LightRequestForExtraDataOnly
            ? new HashSet<string>()
            {
                OptionIncludeManufacturerParts
            }
            : options.IncludeParameters
                ? GetDefaultOptions()
                : GetDefaultOptionsWithoutManufacturerParameters();

        if (options.IncludeExtraParameters)
        {
            // This literal has no matching constant in this class.
            requestLines.Add("IncludeAlreadyRequestedManufacturerPartsExtraParameters");
        }

        if (options.IncludeCustomSuppliers)
        {
            requestLines.Add(OptionIncludeCustomSuppliers);
        }

        if (metadata != null)
        {
            // Any non-null metadata, including an empty dictionary, is turned into one line by the
            // helper and added.
            requestLines.Add(MetadataHelper.ToMetadataLine(metadata, true));
        }

        if (!string.IsNullOrEmpty(liveSessionId))
        {
            requestLines.Add(OptionLiveSessionIdPrefix + liveSessionId);
        }

        return requestLines;
    }
}
