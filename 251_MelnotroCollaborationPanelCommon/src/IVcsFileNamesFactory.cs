/*
 * Creates IVcsFileNames lists for version-control calls, either holding one file name or empty.
 */
using DXP;
using RT_VCSFileNames;

namespace Melnotro.CollaborationPanel.Common
{
    public interface IVcsFileNamesFactory
    {        
        IVcsFileNames CreateFromSingleFileName(string argFileName);

        IVcsFileNames GetEmptyList();        
    }
}
