/*
 * Converts between plain strings and the host's IVcsFileNames list: from one name, from many
 * names, to an empty list, and back to an IList<string>.
 */
using DXP;
using RT_VCSFileNames;
using System.Collections.Generic;

namespace Melnotro.Vcs.Git.Contracts.Interfaces.Services
{
    public interface IGitVcsFileNamesFactory
    {
        IVcsFileNames CreateFromSingleFileName(string fileName);
        IVcsFileNames CreateFromFileNames(IEnumerable<string> fileNames);
        IVcsFileNames GetEmptyList();
        IList<string> ConvertToStringList(IVcsFileNames fileNames);
    }
}
