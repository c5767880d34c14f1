namespace Melnotro.Edp.SupplyChain.Contracts;

using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;
using Properties;

/// <summary>
/// Extension methods for various classes.
/// </summary>
public static class Extensions
{
    /// <summary>
    /// Strings shorter than this are not treated as part numbers by IsPartNumber.
    /// </summary>
    private const int MinPartNumberLength = 2;

    /// <summary>
    /// Returns <see cref="CertifyLevel"/> value for given level id.
    /// </summary>
    public static CertifyLevel GetCertifyLevel(this int? certLevelId)
    {
        // Only ids 0 and 1 map to a model level; null and every other id fall back to NoModels.
        return certLevelId switch
        {
            0 => CertifyLevel.Generic,
            1 => CertifyLevel.ManufacturerSourced,
            _ => CertifyLevel.NoModels,
        };
    }

    /// <summary>
    /// Returns certify level name to display in UI.
    /// </summary>
    public static string GetCertifyLevelName(this CertifyLevel? certLevel, string certLevelName)
    {
        // Levels other than NoModels and Generic need a level name; without one the result is an
        // empty string.
        return certLevel switch
        {
            null => Resources.NoModels,
            CertifyLevel.NoModels => Resources.NoModels,
            CertifyLevel.Generic => Resources.GenericModels,
            _ => !string.IsNullOrEmpty(certLevelName)
                ? string.Format(Resources.CertLevelNmaeModelsTemplate, certLevelName)
                : string.Empty,
        };
    }

    /// <summary>
    /// Whether the part has a Content Vault item attached.
    /// </summary>
    public static bool ExistsInContentVault(this ManufacturerPart part) =>
        !string.IsNullOrEmpty(GetContentVaultItemGiud(part));

    /// <summary>
    /// Get GUID of a Content Vault item attached to the part.
    /// </summary>
    public static string? GetContentVaultItemGiud(this ManufacturerPart part)
    {
        return part is MelnotroManufacturerPart melnotroPart ? melnotroPart.ContentVaultItemGuid : null;
    }

    /// <summary>
    /// Get the first datasheet url.
    /// </summary>
    public static string? GetDatasheetUrl(this ManufacturerPart part) => part.DatasheetUrls?.FirstOrDefault();

    /// <summary>
    /// Whether the part has any datasheets.
    /// </summary>
    public static bool HasDatasheet(this ManufacturerPart part) => part.DatasheetUrls?.Any() is true;

    /// <summary>
    /// Gets Melnotro part provider, null if not found.
    /// </summary>
    public static IPartProvider? GetMelreRen(this IPartManager partManager) =>
        partManager.PartProviders.FirstOrDefault(item => item.ProviderInfo.SourceType is PartProviderType.Melnotro);

    /// <summary>
    /// Gets a list of part catalog part providers.
    /// </summary>
    public static IEnumerable<IPartProvider> GetPartCatalogPartProviders(this IPartManager partManager) =>
        partManager.PartProviders.Where(item => item.ProviderInfo.SourceType is PartProviderType.PartCatalog);

    /// <summary>
    /// Whether the string is considered an MPN or a description.
    /// </summary>
    public static bool IsPartNumber(this string source) =>
        source is not null && source.Length >= MinPartNumberLength;

    /// <summary>
    /// Gets a <see cref="PartChoiceType"/> based on part's source type.
    /// </summary>
    /// <param name="partProvider">A fully resolved type by this point.</param>
    public static PartChoiceType GetPartChoiceType(this IPartProvider partProvider)
    {
        // Any source type other than PartCatalog or Melnotro yields UnlinkedMpn.
        return partProvider.ProviderInfo.SourceType switch
        {
            PartProviderType.PartCatalog => PartChoiceType.OdbcMpn,
            PartProviderType.Melnotro => PartChoiceType.Alnevio,
            _ => PartChoiceType.UnlinkedMpn,
        };
    }

    /// <summary>
    /// Splits into chunks of at most size items; the last chunk may be shorter, e.g. 5 items with
    /// size 2 give 2, 2 and 1.
    /// </summary>
    public static IEnumerable<IEnumerable<T>> Split<T>(this IEnumerable<T> collection, int size)
    {
        // Float division rounds the chunk count up, so 5 / 2 = 2.5 lets the loop run three times.
        var count = (float)collection.Count() / size;
        for (var i = 0; i < count; i++)
        {
            // Each chunk re-enumerates the source, so the collection should be cheap and stable to
            // enumerate repeatedly.
            yield return collection.Skip(i * size).Take(size);
        }
    }

    /// <summary>
    /// A null items sequence is a no-op, while a null target collection throws.
    /// </summary>
    public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T>? items)
    {
        if (collection is null)
        {
            throw new ArgumentNullException(nameof(collection));
        }

        if (items is null)
        {
            return;
        }

        if (collection is List<T> list)
        {
            list.AddRange(items);
        }
        else if (collection is ISet<T> set)
        {
            // Sets use UnionWith, so items already present are not added twice.
            set.UnionWith(items);
        }
        else
        {
            foreach (var item in items)
            {
                collection.Add(item);
            }
        }
    }
}
