/*
 * Stores library update options in a two-level lookup: first by library kind plus identifier, then
 * by design item id. The string parts of both keys are compared without regard to case. Adding
 * keeps the first option for a given library and item and ignores later duplicates. A lookup that
 * misses at either level returns LibraryUpdateOption.Empty and false. FullLibraryIdentifier
 * supplies the outer key's equality and hash.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Data.Project.Interfaces;

namespace Melnotro.Sch.Data.Project.Project
{
    /// <summary>
    /// Represents a collection of library update options.
    /// </summary>
    public class LibraryUpdateOptions : ILibraryUpdateOptions
    {
        #region Fields

        /// <summary>
        /// The outer keys match on equal kind plus a case-insensitive identifier. Each inner map is
        /// created with OrdinalIgnoreCase.
        /// </summary>
        private readonly Dictionary<FullLibraryIdentifier, Dictionary<string, LibraryUpdateOption>> libraryUpdateOptionsMap = new();

        #endregion

        public bool TryGetLibraryUpdateOption(RT_Library.TLibIdentifierKind libIdentifierKind, string libraryIdentifier, string designItemId, out LibraryUpdateOption libraryUpdateOption)
        {
            // A freshly built key finds the stored entry because FullLibraryIdentifier compares by
            // value, not by reference.
            if (libraryUpdateOptionsMap.TryGetValue(new FullLibraryIdentifier(libIdentifierKind, libraryIdentifier), out var itemsMap))
            {
                if (itemsMap.TryGetValue(designItemId, out libraryUpdateOption))
                {
                    return true;
                }
            }

            // On a miss the out value is Empty rather than default, so callers get empty strings
            // instead of nulls.
            libraryUpdateOption = LibraryUpdateOption.Empty;
            return false;
        }

        public void AddLibraryUpdateOption(LibraryUpdateOption libraryUpdateOption)
        {
            if (!libraryUpdateOptionsMap.TryGetValue(libraryUpdateOption.FullLibraryIdentifier, out var itemsMap))
            {
                // The inner map for a library is created on the first option added for that
                // library.
                libraryUpdateOptionsMap.Add(libraryUpdateOption.FullLibraryIdentifier, itemsMap = new Dictionary<string, LibraryUpdateOption>(StringComparer.OrdinalIgnoreCase));
            }

            // The first option wins. A later option for the same library and "R1" or "r1" is
            // dropped without overwriting.
            if (!itemsMap.ContainsKey(libraryUpdateOption.DesignItemId))
            {
                itemsMap.Add(libraryUpdateOption.DesignItemId, libraryUpdateOption);
            }
        }
    }

    /// <summary>
    /// Represents a library update option.
    /// </summary>
    public struct LibraryUpdateOption
    {
        public FullLibraryIdentifier FullLibraryIdentifier { get; }
        public string DesignItemId { get; }
        public string SymbolReference { get; }
        public bool IsUpdatable { get; }
        public bool IsDeviceSheet { get; }

        public LibraryUpdateOption(FullLibraryIdentifier fullLibraryIdentifier, string designItemId, string symbolReference, bool isUpdatable, bool isDeviceSheet)
        {
            FullLibraryIdentifier = fullLibraryIdentifier;
            DesignItemId = designItemId;
            SymbolReference = symbolReference;
            IsUpdatable = isUpdatable;
            IsDeviceSheet = isDeviceSheet;
        }

        /// <summary>
        /// Empty has the default kind, empty strings, and both flags false.
        /// </summary>
        public static LibraryUpdateOption Empty = new(FullLibraryIdentifier.Empty, string.Empty, string.Empty, false, false);
    }
    
    /// <summary>
    /// Represents a full library identifier.
    /// </summary>
    public readonly struct FullLibraryIdentifier : IEquatable<FullLibraryIdentifier>
    {
        #region Fields
        
        /// <summary>
        /// Uses the enum's default value with an empty identifier.
        /// </summary>
        public static FullLibraryIdentifier Empty = new(default, string.Empty);

        #endregion

        #region Properties
        
        public RT_Library.TLibIdentifierKind LibIdentifierKind { get; }
        public string LibraryIdentifier { get; }

        #endregion

        public FullLibraryIdentifier(RT_Library.TLibIdentifierKind libIdentifierKind, string libraryIdentifier)
        {
            LibIdentifierKind = libIdentifierKind;
            LibraryIdentifier = libraryIdentifier;
        }

        public override bool Equals(object obj)
        {
            if (obj is FullLibraryIdentifier fullLibraryIdentifier)
            {
                return Equals(fullLibraryIdentifier);
            }

            return false;
        }

        public bool Equals(FullLibraryIdentifier other)
        {
            // For example, kind K with "C:\Lib\A.SchLib" equals kind K with "c:\lib\a.schlib", but
            // is not equal when the kinds differ.
            return LibIdentifierKind.Equals(other.LibIdentifierKind) && LibraryIdentifier.Equals(other.LibraryIdentifier, StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Combines the kind with a case-insensitive hash of the identifier, starting at 19
                // and multiplying by 31. This matches Equals, so case variants hash alike;
                // unchecked lets the arithmetic wrap.
                var hashCode = 19;
                hashCode = (hashCode * 31) + LibIdentifierKind.GetHashCode();
                hashCode = (hashCode * 31) + StringComparer.OrdinalIgnoreCase.GetHashCode(LibraryIdentifier);
                
                return hashCode;
            }
        }
    } 
}
