/*
 * Holds an update threshold and two folder paths, is equatable to other instances, and copies
 * values from one.
 */
using System;

namespace Melnotro.VersionControl.Contracts.Interfaces
{
    public interface ISvnLibrariesPreferences : IEquatable<ISvnLibrariesPreferences>
    {
        int UpdateThreshold { get; set; }
        string WorkingFolder { get; set; }
        string CacheFolder { get; set; }
        void CopyFrom(ISvnLibrariesPreferences svnLibrariesPreferences);
    }
}
