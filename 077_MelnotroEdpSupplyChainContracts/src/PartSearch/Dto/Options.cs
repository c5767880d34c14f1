/*
 * Defines the option strings that requests carry in RequestBase.Options, along with extension
 * methods that test for them or read them. Every lookup here compares case-insensitively. So an
 * option is found whatever its case, even though the default sets are built with the
 * case-sensitive comparer of a plain HashSet.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto;

using System;
using System.Collections.Generic;
using System.Linq;

public static class Options
{
    public const string AllowShadowComponent = nameof(AllowShadowComponent);

    public const string IncludeManufacturerParts = nameof(IncludeManufacturerParts);
    /// <summary>
    /// These two string values differ from their constant names, and the string value is what gets
    /// matched.
    /// </summary>
    public const string IncludeManufacturDocuments = "IncludeManufactureDocuments";
    public const string IncludeManufacturParameters = "IncludeManufactureParameters";
    public const string IncludeManufacturerAliases = nameof(IncludeManufacturerAliases);

    public const string IncludeSupplierParts = nameof(IncludeSupplierParts);
    public const string IncludeSupplierParameters = nameof(IncludeSupplierParameters);
    public const string IncludeSupplierStocks = nameof(IncludeSupplierStocks);
    public const string IncludeSupplierPrices = nameof(IncludeSupplierPrices);

    public const string OnlyWithModels = nameof(OnlyWithModels);
    public const string IncludeModels = nameof(IncludeModels);

    /// <summary>
    /// A null option throws, while a request whose Options is null returns false.
    /// </summary>
    public static bool HasAnyOption(this RequestBase request, string option)
    {
        if (option == null)
        {
            throw new ArgumentNullException(nameof(option));
        }

        if (request.Options == null)
        {
            return false;
        }

        return request.Options.Any(o => option.Equals(o, StringComparison.OrdinalIgnoreCase));
    }

    public static bool HasIncludeSupplierParts(this IEnumerable<string>? options) => options.HasAnyOption(IncludeSupplierParts);

    public static bool HasIncludeSupplierPrices(this IEnumerable<string>? options) => options.HasAnyOption(IncludeSupplierPrices);

    public static bool HasIncludeSupplierStocks(this IEnumerable<string>? options) => options.HasAnyOption(IncludeSupplierStocks);

    public static bool HasOnlyWithModels(this IEnumerable<string>? options) => options.HasAnyOption(OnlyWithModels);

    /// <summary>
    /// Here a null option list returns false before the option is checked, and an empty option
    /// throws just as a null one does.
    /// </summary>
    public static bool HasAnyOption(this IEnumerable<string>? options, string option)
    {
        if (options == null)
        {
            return false;
        }

        if (string.IsNullOrEmpty(option))
        {
            throw new ArgumentNullException(nameof(option));
        }

        return options.Any(o => option.Equals(o, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Reads a value stored in one string as the option text followed by its value.
    /// </summary>
    public static string? GetOptionValue(this IEnumerable<string>? options, string option)
    {
        if (option == null)
        {
            throw new ArgumentNullException(nameof(option));
        }

        if (options == null)
        {
            return null;
        }

        // Takes the first non-empty entry that contains the option text anywhere in it, ignoring
        // case.
        var origin = options
            .FirstOrDefault(o => !string.IsNullOrEmpty(o) && o.IndexOf(option, 0, StringComparison.OrdinalIgnoreCase) > -1);
        if (string.IsNullOrEmpty(origin))
        {
            return null;
        }

        // Returns everything after the first option.Length characters: for option "Limit:" and
        // entry "Limit:25" this gives "25", and an entry equal to the option gives an empty
        // string, not null.
        return origin.Substring(option.Length, origin.Length - option.Length);
    }
}
