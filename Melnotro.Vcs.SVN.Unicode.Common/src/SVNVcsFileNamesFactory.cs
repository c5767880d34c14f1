/*
 * Converts between plain string sequences and IVcsFileNames lists, keeping the order of the names.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Vcs.Common.Classes;
using RT_VCSFileNames;

namespace Melnotro.Vcs.SVN.Unicode.Common
{
    public class SVNVcsFileNamesFactory : ISVNVcsFileNamesFactory
    {
        /// <summary>
        /// Each call fills a new list, so the result shares nothing with earlier calls.
        /// </summary>
        public IVcsFileNames CreateFromFileNames(IEnumerable<string> fileNames)
        {
            var names = GetEmptyList();
            foreach (var fileName in fileNames)
                names.Add(fileName);
            return names;
        }

        /// <summary>The names in their order, read by index.</summary>
        public IList<string> ConvertToStringList(IVcsFileNames fileNames) =>
            Enumerable.Range(0, fileNames.GetCount()).Select(fileNames.GetItems).ToList();

        public IVcsFileNames GetEmptyList() => new VcsFileNames();
    }
}
