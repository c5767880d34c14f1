/*
 * A named List of ALU_Folder that adds no members of its own.
 */
using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    public class _ALU_FolderList : List<ALU_Folder>
    {
    }
}
