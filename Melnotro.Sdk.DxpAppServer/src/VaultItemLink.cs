using System.Collections.Generic;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;

namespace Melnotro.Sdk.DxpAppServer
{
    public class VaultItemLink : VaultObject<ALU_ItemLink>
    {
        public VaultItemLink(ALU_ItemLink data) : base(data)
        {
        }
    }

    public class VaultItemLinkList : List<VaultItemLink>
    {
    }
}
