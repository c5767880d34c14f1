using System;
using System.Runtime.InteropServices;

namespace RT_VcsInterfaces
{
    /// <summary>
    /// Result passed to a TAddedFileCallBack for each file; no caller names a member.
    /// </summary>
    public enum TAddedFileReturn : byte
    {
    }
}
