/*
 * Reads and edits the string options of part search requests. Flag options are matched as whole
 * strings through AnyOption, ignoring case. Value options of the form "Name=value" are read with
 * GetOptionValue and replaced with SetOptionValue. Each Include helper tests ApiOptions constants,
 * and a null options list counts as having no options. IncludeManufacturerPartMetrics needs the
 * metrics flag together with the supplier parts, prices and stocks flags.
 */
using Melnotro.Services.PartCatalog.Contracts.Dto.PartSearch;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Melnotro.Services.PartCatalog.Contracts.Options
{
    public static class OptionsExtension
    {
        /// <summary>
        /// Unlike the sequence overload, a null option name throws here, but an empty name is
        /// allowed and then matches only an empty option string. A null request throws
        /// NullReferenceException when Options is read.
        /// </summary>
        public static bool AnyOption(this PartSearchRequest request, string optionName)
        {
            if (optionName == null)
            {
                throw new ArgumentNullException(nameof(optionName));
            }

            if (request.Options == null)
            {
                return false;
            }

            return request.Options.Any(o => optionName.Equals(o, StringComparison.OrdinalIgnoreCase));
        }

        public static bool IncludeManufacturerDocuments(this IEnumerable<string>? options)
        {
            return options.AnyOption(ApiOptions.OptionIncludeManufacturerDocuments);
        }

        public static bool IncludeManufacturerParameters(this IEnumerable<string>? options)
        {
            return options.AnyOption(ApiOptions.OptionIncludeManufacturerParameters);
        }

        public static bool IncludeManufacturerAliases(this IEnumerable<string>? options)
        {
            return options.AnyOption(ApiOptions.OptionIncludeManufacturerAliases);
        }

        public static bool IncludeSupplierParts(this IEnumerable<string>? options)
        {
            return options.AnyOption(ApiOptions.OptionIncludeSupplierParts);
        }

        public static bool IncludeSupplierParameters(this IEnumerable<string>? options)
        {
            return options.AnyOption(ApiOptions.OptionIncludeSupplierParameters);
        }

        public static bool IncludeSupplierStocks(this IEnumerable<string>? options)
        {
            return options.AnyOption(ApiOptions.OptionIncludeSupplierStocks);
        }

        public static bool IncludeSupplierPrices(this IEnumerable<string>? options)
        {
            return options.AnyOption(ApiOptions.OptionIncludeSupplierPrices);
        }

        public static bool IncludeSupplierAliases(this IEnumerable<string>? options)
        {
            return options.AnyOption(ApiOptions.OptionIncludeSupplierAliases);
        }

        public static bool IncludeAlreadyRequestedManufacturerPartsExtraParameters(this IEnumerable<string>? options)
        {
            // Also accepts the constant's member name, which carries an extra "Option" prefix, so
            // "OptionIncludeAlreadyRequestedManufacturerPartsExtraParameters" matches as well.
            return options.AnyOption(ApiOptions.OptionIncludeAlreadyRequestedManufacturerPartsExtraParameters)
                   || options.AnyOption(nameof(ApiOptions.OptionIncludeAlreadyRequestedManufacturerPartsExtraParameters));
        }

        public static bool IncludeAlreadyRequestedOrFreeManufacturerPartsExtraParameters(this IEnumerable<string>? options)
        {
            return options.AnyOption(ApiOptions.OptionIncludeAlreadyRequestedOrFreeManufacturerPartsExtraParameters);
        }

        public static bool IncludeAllProvidersLifecycles(this IEnumerable<string>? options)
        {
            return options.AnyOption(ApiOptions.OptionIncludeAllProvidersLifecycles);
        }

        /// <summary>
        /// Tests only the explicit flag and applies no default when the option is absent.
        /// </summary>
        public static bool IncludeManufacturerParts(this IEnumerable<string>? options)
        {
            return options.AnyOption(ApiOptions.OptionIncludeManufacturerParts);
        }

        public static bool IncludeCustomSuppliers(this IEnumerable<string>? options)
        {
            return options.AnyOption(ApiOptions.OptionIncludeCustomSuppliers);
        }

        public static bool IncludeManufacturerPartMetrics(this IEnumerable<string>? options)
        {
            // All four flags must be present. For example, IncludeManufacturerPartMetrics alone
            // returns false, and adding IncludeSupplierParts, IncludeSupplierPrices and
            // IncludeSupplierStocks makes it true.
            return options.AnyOption(ApiOptions.OptionIncludeManufacturerPartMetrics)
                && options.AnyOption(ApiOptions.OptionIncludeSupplierParts)
                && options.AnyOption(ApiOptions.OptionIncludeSupplierPrices)
                && options.AnyOption(ApiOptions.OptionIncludeSupplierStocks);
        }

        /// <summary>
        /// A null list returns false before the name is checked, so a null or empty name with null
        /// options does not throw; with a list, a null or empty name throws ArgumentNullException.
        /// Matching ignores case but is otherwise exact, so "IncludeSupplierParts=1" does not match
        /// "IncludeSupplierParts".
        /// </summary>
        public static bool AnyOption(this IEnumerable<string>? options, string optionName)
        {
            if (options == null)
            {
                return false;
            }

            if (string.IsNullOrEmpty(optionName))
            {
                throw new ArgumentNullException(nameof(optionName));
            }

            return options.Any(o => optionName.Equals(o, StringComparison.OrdinalIgnoreCase));
        }

        public static string? GetOptionValue(this PartSearchRequest request, string optionName)
        {
            // Forwards the request's Options to the sequence overload.
            return GetOptionValue(request.Options, optionName);
        }

        public static string? GetOptionValue(this IEnumerable<string>? options, string optionName)
        {
            if (optionName == null)
            {
                throw new ArgumentNullException(nameof(optionName));
            }

            if (options == null)
            {
                return null;
            }

            // Takes the first non-empty option that contains the name, ignoring case; null and
            // empty entries are skipped, and no match returns null.
            string? option = options.FirstOrDefault(o => !string.IsNullOrEmpty(o) && o.IndexOf(optionName, 0, StringComparison.OrdinalIgnoreCase) > -1);
            if (string.IsNullOrEmpty(option))
            {
                return null;
            }

            // Returns the text after the first optionName.Length characters. For example, the name
            // "SupplierName=" with the option "SupplierName=Foo" gives "Foo", while an option that
            // is exactly "SupplierName=" gives an empty value rather than null.
            return option.Substring(optionName.Length, option.Length - optionName.Length);
        }

        /// <summary>
        /// Returns a new array in which every entry starting with the name is removed and one
        /// "name+value" entry is appended at the end, so repeated calls keep a single entry. The
        /// prefix test is case-sensitive, and a null entry throws NullReferenceException. For
        /// example, ["A", "SupplierName=x"] with "SupplierName=" and "y" gives ["A",
        /// "SupplierName=y"]. Flag options, which have no '=', are rejected.
        /// </summary>
        public static IReadOnlyList<string> SetOptionValue(this IReadOnlyList<string> options, string optionName, string value)
        {
            if (options == null)
            {
                throw new ArgumentNullException(nameof(options));
            }

            if (string.IsNullOrEmpty(optionName))
            {
                throw new ArgumentException("optionName parameter must be not empty string.", nameof(optionName));
            }

            if (!optionName.EndsWith("="))
            {
                throw new ArgumentException("Only options with name ended by '=' could be changed.", nameof(optionName));
            }

            return options
                .Where(s => !s.StartsWith(optionName))
                .Concat(new[] { optionName + value })
                .ToArray();
        }
    }
}
