/*
 * A named List of ALU_ItemRevisionParameter that adds no members of its own.
 */
using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    public class _ALU_ItemRevisionParameterList : List<ALU_ItemRevisionParameter>
    {
    }
}
