/*
 * Extension helpers for applying comparison results: they read new values from an update map, find
 * a solution by manufacturer part or a part choice by supplier part, and give display names for
 * apply kinds. Every lookup returns null rather than throwing when the source collection is null
 * or nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ActiveBOM.Catalog;
using Melnotro.ActiveBOM.Server.Comparison;
using Melnotro.ActiveBOM.Server.Properties;
using Melnotro.BOM.Export.Contracts.Enums;
using Melnotro.BOM.Export.Contracts.JsonCompare;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;

namespace Melnotro.ActiveBOM.Server.Common;

internal static class ComparisonDiffsHelper
{
    /// <summary>
    /// Returns null for a null map, an absent key or a null entry, so callers get one "no value"
    /// result for all three.
    /// </summary>
    public static string GetNewValue(
        this Dictionary<string, IUpdateValue> source,
        string parameterName)
    {
        if (source == null)
        {
            return null;
        }
        if (!source.TryGetValue(parameterName, out var updateValue))
        {
            return null;
        }

        if (updateValue == null)
        {
            return null;
        }

        return updateValue.NewValue;
    }

    public static bool GetNewValueCheckNotEmpty(
        this Dictionary<string, IUpdateValue> source,
        string parameterName,
        out string newValue)
    {
        newValue = GetNewValue(source, parameterName);
        // True only when a value exists and is non-empty; newValue is set in every case.
        return string.IsNullOrEmpty(newValue) is false;
    }

    public static T[] AsArray<T>(this T item)
    {
        return [item];
    }

    /// <summary>
    /// Filters by part number ignoring case, prefers an exact manufacturer name match ignoring
    /// case, and otherwise falls back to the solution's list of manufacturer names using that
    /// list's own Contains.
    /// </summary>
    public static IActiveBomSolution Find(this IEnumerable<IActiveBomSolution> solutions, ManufacturerPartKey part)
    {
        if (solutions == null)
        {
            return null;
        }

        var searchByMpn = solutions.Where(s => string.Equals(s.ManufacturerPartNo, part.Mpn, StringComparison.OrdinalIgnoreCase)).ToList();
        
        var result = searchByMpn.FirstOrDefault(s => string.Equals(s.Manufacturer, part.ManufacturerName, StringComparison.OrdinalIgnoreCase));
        if (result != null)
        {
            return result;
        }

        result = searchByMpn.FirstOrDefault(s => s.ManufacturerNames.Contains(part.ManufacturerName));
        
        return result;
    }

    public static IActiveBomPartChoice Find(this IEnumerable<IActiveBomPartChoice> partChoices, string supplier, string supplierPartNumber)
    {
        if (partChoices == null)
        {
            return null;
        }

        // Both supplier and supplier part number must match, ignoring case, and the first such
        // choice wins.
        return partChoices.FirstOrDefault(partChoice =>
            string.Equals(partChoice.Supplier, supplier, StringComparison.OrdinalIgnoreCase) &&
            string.Equals(partChoice.SupplierPartNo, supplierPartNumber, StringComparison.OrdinalIgnoreCase));
    }
    
    public static string DisplayName(this ComparisonDiffsApplier.ApplyKind kind)
    {
        switch (kind)
        {
            case ComparisonDiffsApplier.ApplyKind.ReplaceItem:
                return Resources.ApplyKindReplaceItem;
            case ComparisonDiffsApplier.ApplyKind.AddReplacedAsAlternates:
                return Resources.ApplyKindAddReplacedAsAlternates;
            // Kinds without a localized resource fall back to the enum member name.
            default:
                return kind.ToString();
        }
    }
}
