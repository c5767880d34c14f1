using System;
using System.Collections.Generic;

namespace Melnotro.Vcs.SVN.Unicode.Common
{
    /// <summary>
    /// A revision of an SVN log with the files and the folders it changed.
    /// </summary>
    public class LogItemEx : LogItem
    {
        public IList<ChangePath> ChangedPaths { get; }
        public IList<ChangePath> ChangedFolders { get; }

        public LogItemEx(IList<ChangePath> changedPaths, IList<ChangePath> changedFolders, long revision, string author, string logMessage, DateTime time)
            : base(revision, author, logMessage, time)
        {
            ChangedPaths = changedPaths;
            ChangedFolders = changedFolders;
        }
    }
}
