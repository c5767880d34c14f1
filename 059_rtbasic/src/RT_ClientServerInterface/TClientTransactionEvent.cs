using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// Element type of TClientTransactionEventSet; no caller names a member.
    /// </summary>
    public enum TClientTransactionEvent : byte
    {
    }
}
