using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// Write access of the current user to a project on the server.
    /// </summary>
    public enum TWriteAccessState : byte
    {
        WASTATE_HASACCESS,
        WASTATE_NOACCESS,
        WASTATE_NOSERVER,
    }
}
