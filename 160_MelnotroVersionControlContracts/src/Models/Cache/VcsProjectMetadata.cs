using Melnotro.VersionControl.Contracts.Interfaces.Cache;
using RT_VcsInterfaces;

namespace Melnotro.VersionControl.Contracts.Models.Cache
{
    /// <summary>
    /// What the background service knows of one file, keyed by its path: its status, its revisions
    /// and its location in the repository (null until looked up, empty when it has none).
    /// </summary>
    public class VcsProjectMetadata : ICacheObject
    {
        public VcsProjectMetadata(string key)
        {
            Key = key;
        }

        public string Key { get; }

        public TVCSStatusSet StatusSet { get; set; }

        public IVcsRevisions Revisions { get; set; }

        public string Location { get; set; }
    }
}
