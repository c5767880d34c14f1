/*
 * A named List of ALU_EditResult that adds no members of its own.
 */
using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    public class _ALU_EditResultList : List<ALU_EditResult>
    {
    }
}
