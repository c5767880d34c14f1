/*
 * Reshapes lists of manufacturer parts returned by searches. One method collapses equal
 * manufacturer parts into a single entry each and pools their supplier links. The other flattens a
 * batch search by supplier part number into one list. It can optionally gather every supplier part
 * number with no match under a single placeholder manufacturer part.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Dto.Unknown;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Batch;

namespace Melnotro.Edp.SupplyChain.Contracts.Helpers;

public static class SupplierLinksHelper
{
    /// <summary>
    /// <para>
    /// Возвращает список ManufacturerPart с объединёнными списками SupplierLinks
    /// </para>
    /// <para>
    /// Порядок списков SupplierLinks на выходе не определён. Для первого ManufacturerPart из group-ы групповые поля записываются сюда же
    /// </para>
    /// </summary>
    public static List<ManufacturerPart> MergeSupplierLinks(IReadOnlyCollection<ManufacturerPart> manufacturerAndSupplierParts)
    {
        var empty = new List<SupplierPart>(0);

        // Grouping relies on ManufacturerPart's own Equals and GetHashCode. The key stored for
        // each group is a new ManufacturerPart built from the group's first member, with no links.
        var mapMpnToSupplierLinks = new Dictionary<ManufacturerPart, ISet<SupplierPart>>();

        foreach (var mp in manufacturerAndSupplierParts)
        {
            // Null SupplierLinks count as no links.
            var supplierParts = mp.SupplierLinks ?? empty;

            // The lookup uses the incoming part, so it finds the stored copy only when the two
            // compare equal. The set drops supplier links that SupplierPart equality treats as
            // duplicates.
            if (mapMpnToSupplierLinks.TryGetValue(mp, out var supplierLinks))
            {
                supplierLinks.AddRange(supplierParts);
            }
            else
            {
                var mpnKey = new ManufacturerPart(mp, System.Linq.Enumerable.Empty<SupplierPart>());
                supplierLinks = new HashSet<SupplierPart>(supplierParts);
                mapMpnToSupplierLinks[mpnKey] = supplierLinks;
            }
        }

        foreach (var item in mapMpnToSupplierLinks)
        {
            // Links are written back only to the new key objects, so the returned parts are those
            // copies rather than the input instances.
            item.Key.SupplierLinks = item.Value.ToList();
        }

        return mapMpnToSupplierLinks.Keys.ToList();
    }

    public static List<ManufacturerPart> FlattenAllManufacturerPartsForSpnSearch(this BatchPartsBySpnResult searchResult, bool addGhostManufacturerPart)
    {
        var result = new List<ManufacturerPart>();
        var unknown = new List<SupplierPartDescriptor>();

        foreach (var item in searchResult.Results)
        {
            var spn = item.Key;
            var response = item.Value;

            // With ghosting off, a supplier part number with no manufacturer parts adds nothing to
            // the result.
            if (addGhostManufacturerPart && response.ManufacturerParts.Count == 0)
            {
                unknown.Add(spn);
            }
            else
            {
                result.AddRange(response.ManufacturerParts);
            }
        }

        if (addGhostManufacturerPart && unknown.Any())
        {
            // Example: numbers A, B and C, where A matched two parts and B and C matched none. The
            // result is A's two parts plus one placeholder whose links are B and C wrapped as
            // UnknownSupplierPart.
            result.Add(CreateGhostManufacturerPart(unknown.Select(spn => new UnknownSupplierPart(spn))));
        }

        return result;
    }

    // GhostingManufacturerPart (ManufacturerPart an UnknownManufacturerPart)
    private static ManufacturerPart CreateGhostManufacturerPart(IEnumerable<SupplierPart> supplierParts)
    {
        // ToList runs the deferred Select once and fixes the placeholder's link list.
        var result = new UnknownManufacturerPart
        {
            SupplierLinks = supplierParts.ToList()
        };

        return result;
    }
}
