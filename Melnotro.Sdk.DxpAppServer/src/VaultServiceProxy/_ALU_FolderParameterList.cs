/*
 * A named List of ALU_FolderParameter that adds no members of its own.
 */
using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    public class _ALU_FolderParameterList : List<ALU_FolderParameter>
    {
    }
}
