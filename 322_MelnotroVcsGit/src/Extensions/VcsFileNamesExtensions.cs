/*
 * Reads IVcsFileNames items by index and turns them into path strings.
 */
using System.Collections.Generic;
using System.Linq;
using DXP;

namespace Melnotro.Vcs.Git.Extensions
{
    public static class VcsFileNamesExtensions
    {
        public static IList<string> ToList(this IVcsFileNames fileNames, string baseDir = null)
        {
            return ToEnumerable(fileNames, baseDir).ToList();
        }
        
        public static IEnumerable<string> ToEnumerable(this IVcsFileNames fileNames, string baseDir = null)
        {
            // Indexes 0 to GetCount()-1 lazily; a null baseDir leaves each name unchanged,
            // otherwise "a\b.txt" under "C:\Repo" becomes "C:\Repo\a\b.txt".
            return Enumerable.Range(0, fileNames.GetCount()).Select(i => fileNames.GetItems(i).ToAbsoluteFilePath(baseDir));
        }
    }
}
