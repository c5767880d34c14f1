/*
 * A named List of ALU_MoveItem that adds no members of its own.
 */
using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    public class _ALU_MoveItemList : List<ALU_MoveItem>
    {
    }
}
