/*
 * Classifies a library identifier string into a TLibIdentifierKind, and builds an identifier of a
 * given kind from a library path. GetLibIdentifierKindFromIdentifier tests its cases in a fixed
 * order: empty input, then vault identifiers, then the part before the first '/'. That part may be
 * a rooted path, or a name whose document kind is recognised or not. CalculateLibraryIdentifier
 * produces the matching form and may append '/' plus a table name, which is why classification
 * looks only at the first segment. Both vault steps look the vault up by the same optional GUID.
 */
using System;
using Melnotro.Edp.Classes.Vault;
using Melnotro.Sch.Base.Utils;
using Rt_EDMS;
using static RT_Library.Consts;
using static RT_Library.TLibIdentifierKind;

using TLibIdentifierKind = RT_Library.TLibIdentifierKind;

namespace Melnotro.Sch.Base.EdpUtils
{
    public static class RtLibraryExt
    {
        public static TLibIdentifierKind GetLibIdentifierKindFromIdentifier(this string libIdentifier, string vaultGUID = null)
        {
            if (string.IsNullOrEmpty(libIdentifier))
            {
                return TLibIdentifierKind.eLibIdentifierKind_Any;
            }

            // The vault test runs before any path parsing, so an identifier that matches the
            // primary vault's hrid or a generic vault hrid is never split or tested as a path.
            if (IsVaultIdentifier(libIdentifier, vaultGUID))
            {
                return eLibIdentifierKind_VaultName;
            }

            string strFirstFolderName = libIdentifier;
            // Only the text before the first '/' is classified; e.g. "Parts.DbLib/Resistors" is
            // judged by "Parts.DbLib", which matches the '/' + table suffix added by
            // CalculateLibraryIdentifier.
            int firstSepPos = libIdentifier.IndexOf('/');
            if (firstSepPos != -1)
            {
                strFirstFolderName = libIdentifier.Substring(0, firstSepPos);
            }

            // A leading '/' leaves an empty first segment, e.g. "/Resistors", which is reported as
            // Any rather than as a name.
            if (string.IsNullOrEmpty(strFirstFolderName))
            {
                return TLibIdentifierKind.eLibIdentifierKind_Any;
            }

            if (PathHelper.IsPathRooted(strFirstFolderName))
            {
                return eLibIdentifierKind_FullPath;
            }

            string strDocKind = ClientUtils.Instance.GetDocumentKindFromDocumentPath(strFirstFolderName);
            // An empty document kind, or one starting with "UNKNOWN" in any letter case, means the
            // name carries no recognised document kind.
            if (string.IsNullOrEmpty(strDocKind) || strDocKind.StartsWith("UNKNOWN", StringComparison.OrdinalIgnoreCase))
            {
                return eLibIdentifierKind_NameNoType;
            }

            return eLibIdentifierKind_NameWithType;
        }

        public static string CalculateLibraryIdentifier(this TLibIdentifierKind kind, string libraryPath, string databaseTableName, string vaultGUID = null)
        {
            string libIdentifier;
            switch (kind)
            {
                case eLibIdentifierKind_NameNoType:
                    libIdentifier = PathHelper.GetFileNameWithoutExtension(libraryPath);
                    break;
                case eLibIdentifierKind_NameWithType:
                    libIdentifier = PathHelper.GetFileName(libraryPath);
                    break;
                case eLibIdentifierKind_FullPath:
                    libIdentifier = libraryPath;
                    break;
                case eLibIdentifierKind_VaultName:
                    // Falls back to the library path when no vault has the given GUID or the
                    // vault's hrid is null.
                    libIdentifier = VaultUtils.FindVaultByGuid(vaultGUID)?.GetHRID() ?? libraryPath;
                    break;
                default:
                    // Any and any other kind give an empty identifier, which also skips the table
                    // suffix below.
                    libIdentifier = string.Empty;
                    break;
            }

            // The suffix needs all three: a non-empty identifier, a table name, and a database
            // library file; e.g. "Res" with table "R0603" becomes "Res/R0603".
            if (!string.IsNullOrEmpty(libIdentifier)
                && !string.IsNullOrEmpty(databaseTableName)
                && FileExtensionsHelper.IsDbLibraryFile(libraryPath))
            {
                libIdentifier += '/' + databaseTableName;
            }

            return libIdentifier;
        }

        public static bool IsVaultIdentifier(this string libraryIdentifier, string vaultGUID)
        {
            // A null identifier is rejected before the vault lookup.
            if (libraryIdentifier == null) return false;

            IEDMS_Vault primaryVault = VaultUtils.FindVaultByGuid(vaultGUID);
            // When no primary vault is found, the hrid side is null and cannot equal the non-null
            // identifier, so the generic hrid test decides.
            if (string.Equals(libraryIdentifier, primaryVault?.GetHRID(), StringComparison.OrdinalIgnoreCase))
            {
                // Primary Vault uses their hrid
                return true;
            }

            // Other Vaults use e.g. '@@{VaultId=0002}\Project\myProject.PrjPCB'
            return VaultUtils.IsVaultGenericHrid(libraryIdentifier);
        }

        /// <summary>
        /// Linear scan of the name table with case-insensitive matching; a null or unknown string
        /// returns defaultValue.
        /// </summary>
        public static TLibIdentifierKind LibIdentifierKindFromString(string strValue, TLibIdentifierKind defaultValue = TLibIdentifierKind.eLibIdentifierKind_Any)
        {
            foreach (TLibIdentifierKind enumValue in cLibIdentifierKindStrings.Keys)
            {
                if (cLibIdentifierKindStrings[enumValue].Equals(strValue, StringComparison.OrdinalIgnoreCase))
                {
                    return enumValue;
                }
            }

            return defaultValue;
        }
    }
}
