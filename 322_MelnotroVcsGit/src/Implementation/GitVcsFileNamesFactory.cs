/*
 * Builds IVcsFileNames lists backed by VcsFileNames and converts them back to plain string lists.
 */
using Melnotro.Vcs.Git.Contracts.Interfaces.Services;
using Melnotro.Vcs.Common.Classes;
using DXP;

namespace Melnotro.Vcs.Git.Implementation
{
    public class GitVcsFileNamesFactory : IGitVcsFileNamesFactory
    {
        public IVcsFileNames CreateFromSingleFileName(string fileName)
        {
            var names = GetEmptyList();
            names.Add(fileName);
            return names;
        }

        public IVcsFileNames CreateFromFileNames(IEnumerable<string> fileNames)
        {
            var names = GetEmptyList();
            foreach (var file in fileNames)
            {
                names.Add(file);
            }

            return names;
        }

        public IList<string> ConvertToStringList(IVcsFileNames fileNames)
        {
            // Reads indexes 0 to GetCount()-1 through GetItems into a new list, which does not
            // change when the source list does.
            return Enumerable.Range(0, fileNames.GetCount()).Select(fileNames.GetItems).ToList();
        }

        public IVcsFileNames GetEmptyList()
        {
            return new VcsFileNames();
        }
    }
}
