using System.Collections.Generic;
using Melnotro.Vcs.Common.Classes;
using RT_VCSFileNames;

namespace Melnotro.VersionControl.Contracts.Models.Helpers
{
    /// <summary>
    /// The host's file-name lists made from and added to from other lists.
    /// </summary>
    public static class VcsFileNamesExtensions
    {
        public static IVcsFileNames ToVcsFileNames(this IEnumerable<string> fileNames)
        {
            var result = new VcsFileNames();
            foreach (var fileName in fileNames)
            {
                result.Add(fileName);
            }

            return result;
        }

        /// <summary>
        /// Adds every name of the other list, in its order; a null list adds nothing.
        /// </summary>
        public static void AddRange(this IVcsFileNames fileNames, IVcsFileNames other)
        {
            var count = other?.GetCount() ?? 0;
            for (var i = 0; i < count; i++)
            {
                fileNames.Add(other.GetItems(i));
            }
        }
    }
}
