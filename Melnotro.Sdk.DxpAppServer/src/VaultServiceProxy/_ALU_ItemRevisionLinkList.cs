/*
 * A named List of ALU_ItemRevisionLink that adds no members of its own.
 */
using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    public class _ALU_ItemRevisionLinkList : List<ALU_ItemRevisionLink>
    {
    }
}
