/*
 * Extracts object ids from simple filter strings and builds such strings from ids, caching one
 * compiled regex per id parameter name. Two forms are recognized: NAME IN ('a', 'b') and NAME =
 * 'a'.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Melnotro.Dxp.Edms.VaultCachingClient.Cache;

internal static class FilterHelper
{
    private const string IdGroup = "id";
    private const string IdPattern = "[a-z0-9-]+";

    /// <summary>
    /// Keyed case-insensitively, so "guid" and "GUID" share one regex.
    /// </summary>
    private static readonly ConcurrentDictionary<string, Regex> filterIdRegex =
        new ConcurrentDictionary<string, Regex>(StringComparer.OrdinalIgnoreCase);

    public sealed class IdParamName
    {
        public const string Guid = "GUID";
        public const string Hrid = "HRID";
        public const string ParentItemRevisionGuid = "ParentItemRevisionGUID";
    }

    private static Regex CreateFilterIdRegex(string idParamName)
    {
        // idParamName goes into the pattern unescaped. Each quoted id may hold letters, digits or
        // hyphens, with upper case allowed by IgnoreCase, and a trailing comma before ')' still
        // matches.
        return new Regex(
            $"^{idParamName}\\s+IN\\s*\\(('(?<{IdGroup}>{IdPattern})'(,\\s*)?)+\\)$|" +
            $"^{idParamName}\\s*=\\s*'(?<{IdGroup}>{IdPattern})'$",
            RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);
    }

    private static Regex GetFilterIdRegex(string idParamName)
    {
        return filterIdRegex.GetOrAdd(idParamName, CreateFilterIdRegex);
    }

    public static bool TryGetFilterObjectIds(string filter, out string[] objectIds, string idParamName = IdParamName.Guid)
    {
        var match = GetFilterIdRegex(idParamName).Match(filter);
        // Each repetition of the id group adds a Capture, so "GUID IN ('ab-1', 'cd-2')" yields
        // ["ab-1", "cd-2"]; a failed match yields an empty array.
        if (match.Success && match.Groups[IdGroup].Captures.Count > 0)
        {
            objectIds = match.Groups[IdGroup].Captures
                .Cast<Capture>()
                .Select(capture => capture.Value)
                .ToArray();
            return true;
        }

        objectIds = new string[0];
        return false;
    }

    public static string[] GetFilterObjectIds(string filter, string idParamName = IdParamName.Guid)
    {
        TryGetFilterObjectIds(filter, out var objectIds, idParamName);
        return objectIds;
    }

    public static string GetFilterForObjectIds(IEnumerable<string> objectIds, string idParamName = IdParamName.Guid)
    {
        // An empty input gives "GUID IN ()", which TryGetFilterObjectIds rejects.
        var ids = string.Join(",", objectIds.Select(id => "'" + id + "'"));
        return idParamName + " IN (" + ids + ")";
    }
}
