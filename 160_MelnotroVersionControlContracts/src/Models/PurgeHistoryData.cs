using System;

namespace Melnotro.VersionControl.Contracts.Models
{
    /// <summary>
    /// What the purge-history confirmation collected: which versions go (all, those older than the
    /// days to keep, those before the date), how many of the latest stay whatever their age, and
    /// whether labelled versions go too.
    /// </summary>
    public class PurgeHistoryData
    {
        public PurgeType PurgeType { get; set; }

        public int NumberOfDays { get; set; }

        public DateTime Date { get; set; }

        public int KeepNumberOfVersions { get; set; }

        public bool IncludeLabeledVersions { get; set; }
    }
}
