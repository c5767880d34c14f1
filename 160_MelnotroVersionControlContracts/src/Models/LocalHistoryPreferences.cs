/*
 * A plain holder for the four local history options. CopyFrom takes over another set's values, and
 * the Equals overloads compare by value.
 */
using System;
using Melnotro.VersionControl.Contracts.Interfaces;

namespace Melnotro.VersionControl.Contracts.Models
{
    /// <summary>
    /// The local history options as the preferences page edits them; two are equal when every
    /// option is (the path ignoring case).
    /// </summary>
    public class LocalHistoryPreferences : ILocalHistoryPreferences
    {
        public int NumberOfDays { get; set; }
        public bool AddAutoSaves { get; set; }
        public bool UseGlobalRepository { get; set; }
        public string GlobalRepositoryPath { get; set; }

        /// <summary>
        /// Copies every option from the argument; a null argument throws NullReferenceException.
        /// </summary>
        public void CopyFrom(ILocalHistoryPreferences localHistoryPreferences)
        {
            NumberOfDays = localHistoryPreferences.NumberOfDays;
            AddAutoSaves = localHistoryPreferences.AddAutoSaves;
            UseGlobalRepository = localHistoryPreferences.UseGlobalRepository;
            GlobalRepositoryPath = localHistoryPreferences.GlobalRepositoryPath;
        }

        public bool Equals(ILocalHistoryPreferences other)
        {
            // Only GlobalRepositoryPath ignores case, so sets differing just in the path's letter
            // case are equal; two null paths are equal too.
            return other != null
                && NumberOfDays == other.NumberOfDays
                && AddAutoSaves == other.AddAutoSaves
                && UseGlobalRepository == other.UseGlobalRepository
                && string.Equals(GlobalRepositoryPath, other.GlobalRepositoryPath, StringComparison.OrdinalIgnoreCase);
        }

        public override bool Equals(object obj) => Equals(obj as ILocalHistoryPreferences);

        /// <summary>
        /// Hashes only NumberOfDays, which Equals also compares, so equal objects always get equal
        /// hashes whatever the case of their paths.
        /// </summary>
        public override int GetHashCode() => NumberOfDays;
    }
}
