using System;

namespace Melnotro.Vcs.SVN.Unicode.Common
{
    /// <summary>
    /// A project's cache of its files' last local and remote edits, which the status prefetch fills.
    /// </summary>
    public interface ISVNFileEditInfoCache
    {
        void Clear();
        void Add(string filePath, long localRevision, string localAuthor, DateTime localUtcDateTime, long remoteRevision, string remoteAuthor, DateTime remoteUtcDateTime);
    }
}
