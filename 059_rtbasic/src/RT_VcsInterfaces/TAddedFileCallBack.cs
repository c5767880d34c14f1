using System;
using System.Runtime.InteropServices;

namespace RT_VcsInterfaces
{
    /// <summary>
    /// Called for each file added to version control; setting AAbort stops the add.
    /// </summary>
    public delegate void TAddedFileCallBack(string AFileName, TAddedFileReturn AReturn, out bool AAbort);
}
