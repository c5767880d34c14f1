using System.Collections.Generic;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;

namespace Melnotro.Sdk.DxpAppServer
{
    public class VaultItem : VaultObject<ALU_Item>
    {
        public VaultItem(ALU_Item data) : base(data)
        {
        }

        public List<ALU_ItemRevision> Revisions => Data.Revisions ?? new List<ALU_ItemRevision>();
    }

    public class VaultItemList : List<VaultItem>
    {
    }
}
