/*
 * A named List of ALU_MoveFolder that adds no members of its own.
 */
using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    public class _ALU_MoveFolderList : List<ALU_MoveFolder>
    {
    }
}
