using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// Element type of TLoginOptionSet; no caller names a member.
    /// </summary>
    public enum TLoginOption : byte
    {
    }
}
