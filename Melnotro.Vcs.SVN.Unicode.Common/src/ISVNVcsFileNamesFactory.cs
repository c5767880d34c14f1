using System.Collections.Generic;
using RT_VCSFileNames;

namespace Melnotro.Vcs.SVN.Unicode.Common
{
    /// <summary>
    /// Makes the file-name lists the SVN provider hands to and reads from the host.
    /// </summary>
    public interface ISVNVcsFileNamesFactory
    {
        IVcsFileNames CreateFromFileNames(IEnumerable<string> fileNames);
        IList<string> ConvertToStringList(IVcsFileNames fileNames);
        IVcsFileNames GetEmptyList();
    }
}
