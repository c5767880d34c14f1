/*
 * Provides static creation methods that return internal implementation classes through their
 * interfaces. Each method forwards its arguments to a single constructor, and the parameter-list
 * overloads build collections by importing that list.
 */
using System;
using System.Collections.Generic;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;

namespace Melnotro.BOM.PartExtraData;

public static class PartExtraDataFactory
{
    public static IPartExtraParameter GetPartExtraParameter(IPartExtraParameterDefinition definition)
    {
        return new PartExtraParameter(definition);
    }

    public static IPartExtraParameter GetPartExtraParameter(IPartExtraParameterDefinition definition, string value)
    {
        // The value is assigned through an object initializer right after construction.
        return new PartExtraParameter(definition) {StringValue = value};
    }

    public static IPartExtraParameterDefinition GetPartExtraParameterDefinition(string id, string name,
        IPartExtraDataProvider provider, PartExtraParameterPaidLevel paidLevel)
    {
        return new PartExtraParameterDefinition(id, name, provider, paidLevel);
    }

    /// <summary>
    /// All five provider fields are set here, but PartExtraDataProviders export and import carry
    /// only Name and PngIcon16x16Url.
    /// </summary>
    public static IPartExtraDataProvider GetPartExtraDataProvider(string id, string name, Uri svgIconUrl,
        Uri pngIcon16x16Url, Uri pngIcon32x32Url)
    {
        return new PartExtraDataProvider
        {
            Id = id,
            Name = name,
            SvgIconUrl = svgIconUrl,
            PngIcon16x16Url = pngIcon16x16Url,
            PngIcon32x32Url = pngIcon32x32Url
        };
    }

    public static IManufacturerPartKey GetManufacturerPartKey(string manufacturerName, string mpn)
    {
        return new ManufacturerPartKeyLocal(manufacturerName, mpn);
    }

    public static IPartExtraDataProviders GetPartExtraDataProviders(IEnumerable<IPartExtraDataProvider> providers)
    {
        return new PartExtraDataProviders(providers);
    }

    /// <summary>
    /// Each entry of the list becomes one provider, as read by PartExtraDataProviders.ImportFrom.
    /// </summary>
    public static IPartExtraDataProviders GetPartExtraDataProviders(IParameterList parameters)
    {
        return new PartExtraDataProviders(parameters);
    }

    /// <summary>
    /// A null definitions argument yields an empty collection that still resolves aliases.
    /// </summary>
    public static IPartExtraParameterDefinitions GetPartExtraParameterDefinitions(
        IEnumerable<IPartExtraParameterDefinition>? definitions,
        IReadOnlyDictionary<string, IParameterAliasInfo> aliases)
    {
        return new PartExtraParameterDefinitions(definitions, aliases);
    }

    public static IPartExtraParameterDefinitions GetPartExtraParameterDefinitions(IParameterList source,
        IPartExtraDataProviders providers, IReadOnlyDictionary<string, IParameterAliasInfo> aliases)
    {
        // Providers are resolved by id through the given collection while the definitions are
        // imported.
        return new PartExtraParameterDefinitions(source, providers, aliases);
    }

    public static IManufacturerPartExtraParameters GetManufacturerPartExtraParameters(IManufacturerPartKey manufacturerPartKey,
        IEnumerable<IPartExtraParameter> parameters)
    {
        return new ManufacturerPartExtraParameters(manufacturerPartKey, parameters);
    }

    public static IManufacturerPartExtraParameters GetManufacturerPartExtraParameters(IParameterList parameters,
        IPartExtraParameterDefinitions parameterDefinitions)
    {
        // The list must hold a single owner entry, as produced by
        // ManufacturerPartExtraParameters.ExportTo.
        return new ManufacturerPartExtraParameters(parameters, parameterDefinitions);
    }

    /// <summary>
    /// Subclasses ManufacturerPartKey and implements IManufacturerPartKey explicitly by forwarding
    /// to the base class ManufacturerName and Mpn.
    /// </summary>
    private class ManufacturerPartKeyLocal : ManufacturerPartKey, IManufacturerPartKey
    {
        public ManufacturerPartKeyLocal(string manufacturerName, string mpn)
            : base(manufacturerName, mpn)
        {
        }

        string IManufacturerPartKey.ManufacturerName => ManufacturerName;
        string IManufacturerPartKey.Mpn => Mpn;
    }
}
