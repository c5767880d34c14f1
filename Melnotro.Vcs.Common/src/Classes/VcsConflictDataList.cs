/*
 * Collects conflict records in the order they are added and reads them back by zero-based index.
 * AddNew fixes a record's file path and both modification kinds at creation and returns the stored
 * record itself. The caller then fills in the ancestor, our and their version paths through that
 * record's setters. The nested record type is private, so callers see it only as IVcsConflictData.
 */
using System.Collections.Generic;
using RT_VcsInterfaces;

namespace Melnotro.Vcs.Common.Classes
{
    /// <summary>
    /// The files of a working copy in conflict: each with how our and their side changed it and
    /// the paths of the ancestor's, our and their versions.
    /// </summary>
    public class VcsConflictDataList : IVcsConflictDataList
    {
        private readonly List<VcsConflictData> items = new List<VcsConflictData>();

        /// <summary>
        /// Nothing checks for an existing entry, so adding the same path twice yields two records
        /// and a count of two.
        /// </summary>
        public IVcsConflictData AddNew(string filePath, TFileModificationKind ourModification, TFileModificationKind theirModification)
        {
            var conflictData = new VcsConflictData(filePath, ourModification, theirModification);
            items.Add(conflictData);
            return conflictData;
        }

        public int GetCount() => items.Count;
        /// <summary>
        /// An index outside 0 to GetCount() - 1 throws ArgumentOutOfRangeException from the list.
        /// </summary>
        public IVcsConflictData Get(int argIndex) => items[argIndex];

        private class VcsConflictData : IVcsConflictData
        {
            private readonly string filePath;
            public TFileModificationKind OurModification { get; }
            public TFileModificationKind TheirModification { get; }
            /// <summary>
            /// The three version paths stay null until their setters are called.
            /// </summary>
            public string OurFilePath { get; private set; }
            public string TheirFilePath { get; private set; }
            public string AncestorFilePath { get; private set; }

            public VcsConflictData(string filePath, TFileModificationKind ourModification, TFileModificationKind theirModification)
            {
                this.filePath = filePath;
                OurModification = ourModification;
                TheirModification = theirModification;
            }

            public string GetFilePath() => filePath;
            public void SetOurFilePath(string argValue) => OurFilePath = argValue;
            public void SetTheirFilePath(string argValue) => TheirFilePath = argValue;
            public void SetAncestorFilePath(string argValue) => AncestorFilePath = argValue;
            public TFileModificationKind GetOurFileModification() => OurModification;
            public TFileModificationKind GetTheirFileModification() => TheirModification;
        }
    }
}
