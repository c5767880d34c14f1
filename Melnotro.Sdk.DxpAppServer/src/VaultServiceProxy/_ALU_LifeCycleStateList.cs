/*
 * A named List of ALU_LifeCycleState that adds no members of its own.
 */
using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    public class _ALU_LifeCycleStateList : List<ALU_LifeCycleState>
    {
    }
}
