/*
 * A named List of ALU_FolderType that adds no members of its own.
 */
using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    public class _ALU_FolderTypeList : List<ALU_FolderType>
    {
    }
}
