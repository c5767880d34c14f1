using System.Collections.Generic;
using RT_VcsInterfaces;

namespace Melnotro.Vcs.Common.Classes
{
    /// <summary>
    /// A list of revisions in the order added (a file's history: newest first).
    /// </summary>
    public class VCSRevisions : IVcsRevisions
    {
        private readonly List<IVcsRevisionInfo> items = new List<IVcsRevisionInfo>();

        public void Add(IVcsRevisionInfo revision) => items.Add(revision);
        public int GetCount() => items.Count;
        public IVcsRevisionInfo GetItems(int argIndex) => items[argIndex];
    }
}
