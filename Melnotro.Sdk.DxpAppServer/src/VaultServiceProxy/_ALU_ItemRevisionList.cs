/*
 * A named List of ALU_ItemRevision that adds no members of its own.
 */
using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    public class _ALU_ItemRevisionList : List<ALU_ItemRevision>
    {
    }
}
