using System;

namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// The rights a share grants, sent as their integer value.
    /// </summary>
    [Flags]
    public enum AccessRight
    {
        None = 0,
        Read = 1,
        Write = 2,
        ReadWrite = Read | Write,
        // Reading, writing, creating and deleting (the vault's full edit).
        FullEdit = 15
    }
}
