/*
 * Builds the host's IVcsFileNames lists for version-control calls, either from a single file name
 * or from a sequence of names.
 */
using System.Collections.Generic;
using RT_VCSFileNames;

namespace Melnotro.VersionControl.Contracts.Interfaces
{
    /// <summary>
    /// Makes the host's file-name lists.
    /// </summary>
    public interface IVcsFileNamesFactory
    {
        IVcsFileNames CreateFromSingleFileName(string fileName);

        IVcsFileNames CreateFromFileNames(IEnumerable<string> fileNames);
    }
}
