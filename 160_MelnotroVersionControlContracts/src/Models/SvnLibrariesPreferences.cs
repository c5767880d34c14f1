using System;
using Melnotro.VersionControl.Contracts.Interfaces;

namespace Melnotro.VersionControl.Contracts.Models
{
    /// <summary>
    /// The SVN database libraries options as the preferences page edits them; two are equal when
    /// the threshold and both folders are (the folders ignoring case).
    /// </summary>
    public class SvnLibrariesPreferences : ISvnLibrariesPreferences
    {
        public int UpdateThreshold { get; set; }
        public string WorkingFolder { get; set; }
        public string CacheFolder { get; set; }

        public void CopyFrom(ISvnLibrariesPreferences svnLibrariesPreferences)
        {
            UpdateThreshold = svnLibrariesPreferences.UpdateThreshold;
            WorkingFolder = svnLibrariesPreferences.WorkingFolder;
            CacheFolder = svnLibrariesPreferences.CacheFolder;
        }

        public bool Equals(ISvnLibrariesPreferences other)
        {
            return other != null
                && UpdateThreshold == other.UpdateThreshold
                && string.Equals(WorkingFolder, other.WorkingFolder, StringComparison.OrdinalIgnoreCase)
                && string.Equals(CacheFolder, other.CacheFolder, StringComparison.OrdinalIgnoreCase);
        }

        public override bool Equals(object obj) => Equals(obj as ISvnLibrariesPreferences);

        public override int GetHashCode() => UpdateThreshold;
    }
}
