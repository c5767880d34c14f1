/*
 * Creates IVcsFileNames lists that either hold one file name or are empty.
 */
using DXP;
using RT_VCSFileNames;

namespace Melnotro.Melmedex.Collaboration.Common;

public interface IVcsFileNamesFactory
{
    IVcsFileNames CreateFromSingleFileName(string argFileName);
    IVcsFileNames GetEmptyList();
}
