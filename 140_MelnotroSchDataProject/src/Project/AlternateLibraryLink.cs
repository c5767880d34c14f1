/*
 * Holds one alternate library link for a part: library kind and identifier, symbol, design item,
 * source library or database table names, vault/item/revision GUIDs and a footprint. The main
 * constructor stores null or whitespace-only strings as empty strings, so the Length checks in
 * IsValid, IsLinkedToVault and the footprint comparison work on non-null values. The copy
 * constructor duplicates every value. After construction, only the library kind and identifier can
 * change, through UpdateLibraryData, and the footprint and its same-footprint flag, through
 * UpdateFootprintData.
 */
using System;
using System.IO;

namespace Melnotro.Sch.Data.Project.Project
{
    public class AlternateLibraryLink
    {
        public RT_Library.TLibIdentifierKind LibIdentifierKind { get; private set; }
        public string LibraryIdentifier { get; private set; }
        public string SymbolReference { get; }
        public string DesignItemId { get; }
        public bool UseLibraryName { get; }
        public string SourceLibraryName { get; }
        public bool UseDbTableName { get; }
        public string DatabaseTableName { get; }
        public string VaultGuid { get; }
        public string ItemGuid { get; }
        public string RevisionGuid { get; }

        public string Footprint { get; private set; }
        /// <summary>
        /// When true, HasSameOrCompatibleFootprint answers true without comparing strings. It is
        /// set by the constructor and cleared by UpdateFootprintData.
        /// </summary>
        public bool IsSameFootprint { get; private set; }

        public AlternateLibraryLink(RT_Library.TLibIdentifierKind libIdentifierKind, string libraryIdentifier, string symbolReference, string designItemId, bool useLibraryName, string sourceLibraryName, bool useDbTableName, string databaseTableName, string vaultGuid, string itemGuid, string revisionGuid, string footprint, bool isSameFootprint)
        {
            LibIdentifierKind = libIdentifierKind;
            // A whitespace-only value such as "  " becomes empty, so IsValid treats it as missing.
            LibraryIdentifier = !string.IsNullOrWhiteSpace(libraryIdentifier) ? libraryIdentifier : string.Empty;
            SymbolReference = !string.IsNullOrWhiteSpace(symbolReference) ? symbolReference : string.Empty;
            DesignItemId = !string.IsNullOrWhiteSpace(designItemId) ? designItemId : string.Empty;
            UseLibraryName = useLibraryName;
            SourceLibraryName = !string.IsNullOrWhiteSpace(sourceLibraryName) ? sourceLibraryName : string.Empty;
            UseDbTableName = useDbTableName;
            DatabaseTableName = !string.IsNullOrWhiteSpace(databaseTableName) ? databaseTableName : string.Empty;
            VaultGuid = !string.IsNullOrWhiteSpace(vaultGuid) ? vaultGuid : string.Empty;
            ItemGuid = !string.IsNullOrWhiteSpace(itemGuid) ? itemGuid : string.Empty;
            RevisionGuid = !string.IsNullOrWhiteSpace(revisionGuid) ? revisionGuid : string.Empty;
            Footprint = !string.IsNullOrWhiteSpace(footprint) ? footprint : string.Empty;
            IsSameFootprint = isSameFootprint;
        }

        /// <summary>
        /// Copies value by value, so later Update calls on the copy leave the source unchanged.
        /// </summary>
        public AlternateLibraryLink(AlternateLibraryLink alternateLibraryLink)
        {
            LibIdentifierKind = alternateLibraryLink.LibIdentifierKind;
            LibraryIdentifier = alternateLibraryLink.LibraryIdentifier;
            SymbolReference = alternateLibraryLink.SymbolReference;
            DesignItemId = alternateLibraryLink.DesignItemId;
            UseLibraryName = alternateLibraryLink.UseLibraryName;
            SourceLibraryName = alternateLibraryLink.SourceLibraryName;
            UseDbTableName = alternateLibraryLink.UseDbTableName;
            DatabaseTableName = alternateLibraryLink.DatabaseTableName;
            VaultGuid = alternateLibraryLink.VaultGuid;
            ItemGuid = alternateLibraryLink.ItemGuid;
            RevisionGuid = alternateLibraryLink.RevisionGuid;
            Footprint = alternateLibraryLink.Footprint;
            IsSameFootprint = alternateLibraryLink.IsSameFootprint;
        }

        public void UpdateLibraryData(string libraryFullPath)
        {
            // The kind depends on whether the path names an existing file. An existing file gives
            // eLibIdentifierKind_FullPath. Anything else, including a null or empty path (for
            // which File.Exists returns false), gives ikIntegrated.
            LibIdentifierKind = File.Exists(libraryFullPath) ? RT_Library.TLibIdentifierKind.eLibIdentifierKind_FullPath : RT_Library.TLibIdentifierKind.ikIntegrated;
            LibraryIdentifier = libraryFullPath ?? string.Empty;
        }

        public void UpdateFootprintData(string footprint)
        {
            // A newly set footprint is no longer assumed to match, so later checks fall back to
            // the string comparison in HasCompatibleFootprint.
            Footprint = footprint;
            IsSameFootprint = false;
        }

        public bool IsValid()
        {
            // && binds tighter than ||, so the link is valid when both library identifier and
            // design item id are set, or both vault and item GUIDs are set. For example,
            // LibraryIdentifier "" with DesignItemId "R1", VaultGuid "v" and ItemGuid "i" is valid
            // through the second pair.
            return LibraryIdentifier.Length > 0 && DesignItemId.Length > 0 || VaultGuid.Length > 0 && ItemGuid.Length > 0;
        }
        
        public bool IsLinkedToVault()
        {
            return VaultGuid.Length > 0;
        }
        
        public bool HasSameOrCompatibleFootprint(string originalFootprint)
        {
            return IsSameFootprint || HasCompatibleFootprint(originalFootprint);
        }

        private bool HasCompatibleFootprint(string originalFootprint)
        {
            // An empty footprint never matches, even against an empty original. Case is ignored,
            // so "SOIC8" matches "soic8".
            return Footprint.Length > 0 && Footprint.Equals(originalFootprint, StringComparison.OrdinalIgnoreCase);
        }
    }
}
