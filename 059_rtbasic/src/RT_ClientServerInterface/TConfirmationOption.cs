using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// Whether the user is asked before an action: never, by a confirmation, or every time.
    /// </summary>
    public enum TConfirmationOption : byte
    {
        cfnNoConfirmation,
        cfnConfirmation,
        cfnAlwaysRequest,
    }
}
