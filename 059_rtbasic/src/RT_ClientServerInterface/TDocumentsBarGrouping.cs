using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// How the documents bar groups its tabs.
    /// </summary>
    public enum TDocumentsBarGrouping : byte
    {
        dbgNone,
        dbgGroups,
        dbgGroupsPage,
    }
}
