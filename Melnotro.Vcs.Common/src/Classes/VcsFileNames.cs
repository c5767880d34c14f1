using System.Collections.Generic;
using RT_VCSFileNames;

namespace Melnotro.Vcs.Common.Classes
{
    /// <summary>
    /// A list of file names handed to and from the host's version control, in insertion order.
    /// </summary>
    public class VcsFileNames : IVcsFileNames
    {
        private readonly List<string> names = new List<string>();

        public void Add(string argFileName) => names.Add(argFileName);
        public int GetCount() => names.Count;
        /// <summary>Null for an index out of range.</summary>
        public string GetItems(int argIndex) => argIndex >= 0 && argIndex < names.Count ? names[argIndex] : null;
        /// <summary>An index out of range removes nothing.</summary>
        public void Delete(int argIndex)
        {
            if (argIndex >= 0 && argIndex < names.Count)
                names.RemoveAt(argIndex);
        }
        public int IndexOf(string argFileName) => names.IndexOf(argFileName);
        /// <summary>This list keeps names only: no name carries a value (0).</summary>
        public int GetValues(int argIndex) => 0;
    }
}
