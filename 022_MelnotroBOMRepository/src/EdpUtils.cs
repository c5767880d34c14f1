/*
 * Helpers for library identifiers: they classify an identifier's kind, build an identifier from a
 * path and a kind, and detect database libraries. Document kinds come from the host client's path
 * classification. The vault manager is loaded lazily, once, and shared.
 */
namespace Melnotro.BOM.Repository;

using System;
using System.Collections.Concurrent;
using System.IO;
using RT_Library;
using DXP;
using Rt_EDMS;

internal static class EdpUtils
{
    /// <summary>
    /// The loader runs only on the first VaultManager read. The default Lazy mode keeps it to a
    /// single run across threads.
    /// </summary>
    private static readonly Lazy<IEDMS_VaultManager> vaultManager = new(EDP.Utils.GetVaultManager);

    public static IEDMS_VaultManager VaultManager => vaultManager.Value;

    /// <summary>
    /// Only the part before the first '/' decides the kind. A rooted path gives FullPath, an unknown
    /// document kind gives NameNoType, and anything else gives NameWithType.
    /// </summary>
    public static TLibIdentifierKind GetLibIdentifierKindFromIdentifier(string identifier)
    {
        if (string.IsNullOrWhiteSpace(identifier) || !identifier.ContainsValidPath())
        {
            return TLibIdentifierKind.eLibIdentifierKind_HasNoLibIdentifier;
        }

        int indexOfSlash = identifier.IndexOf('/');
        if (indexOfSlash >= 0)
        {
            identifier = identifier.Remove(indexOfSlash);
        }

        // An identifier that starts with '/' leaves nothing after trimming, so it is treated as
        // having no library identifier.
        if (string.IsNullOrWhiteSpace(identifier))
        {
            return TLibIdentifierKind.eLibIdentifierKind_HasNoLibIdentifier;
        }

        if (Path.IsPathRooted(identifier))
        {
            return TLibIdentifierKind.eLibIdentifierKind_FullPath;
        }

        const string DocumentKindUnknown = "UNKNOWN";
        string documentKind = GlobalVars.Client.GetDocumentKindFromDocumentPath(identifier);
        // StartsWith is used, so any kind that begins with UNKNOWN, in any case, counts as
        // unknown.
        if (documentKind.StartsWith(DocumentKindUnknown, StringComparison.OrdinalIgnoreCase))
        {
            return TLibIdentifierKind.eLibIdentifierKind_NameNoType;
        }

        return TLibIdentifierKind.eLibIdentifierKind_NameWithType;
    }

    /// <summary>
    /// Example: NameWithType with "C:\L\Parts.DbLib" and table "R" gives "Parts.DbLib/R". The table is
    /// appended only for database libraries.
    /// </summary>
    public static string CalculateLibraryIdentifier(TLibIdentifierKind kind, string libraryPath, string dbTableName = "")
    {
        string libraryIdentifier;

        switch (kind)
        {
            // The directory and the extension are dropped; for example, "C:\L\Parts.DbLib" gives
            // "Parts".
            case TLibIdentifierKind.eLibIdentifierKind_NameNoType:
                libraryIdentifier = Path.GetFileNameWithoutExtension(libraryPath);
                break;
            case TLibIdentifierKind.eLibIdentifierKind_NameWithType:
                libraryIdentifier = Path.GetFileName(libraryPath);
                break;
            case TLibIdentifierKind.eLibIdentifierKind_FullPath:
            case TLibIdentifierKind.eLibIdentifierKind_ProjectRelPath:
                libraryIdentifier = libraryPath;
                break;
            // An unlisted kind yields an empty identifier, so no table is ever appended for it.
            default:
                libraryIdentifier = "";
                break;
        }

        if (!string.IsNullOrWhiteSpace(libraryIdentifier) && !string.IsNullOrWhiteSpace(dbTableName) && IsDbLibrary(libraryPath))
        {
            libraryIdentifier += "/" + dbTableName;
        }

        return libraryIdentifier;
    }

    /// <summary>
    /// A valid path ending in .SVNDbLib returns true without a client lookup. Otherwise the
    /// client's kind for the path must be DATABASELIB or SVNDATABASELIB, compared
    /// case-insensitively.
    /// </summary>
    public static bool IsDbLibrary(string libraryPath)
    {
        if (libraryPath.ContainsValidPath() && string.Equals(Path.GetExtension(libraryPath), ".SVNDbLib", StringComparison.OrdinalIgnoreCase))
        {
            return true;
        }

        // return true for DXPDatabaseLibrary and SVNDatabaseLibrary
        string type = GlobalVars.Client.GetDocumentKindFromDocumentPath(libraryPath);

        return string.Equals(type, "DATABASELIB", StringComparison.OrdinalIgnoreCase)
            || string.Equals(type, "SVNDATABASELIB", StringComparison.OrdinalIgnoreCase);
    }
}
