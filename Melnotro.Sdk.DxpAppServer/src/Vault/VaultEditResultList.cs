using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;

namespace Melnotro.Sdk.DxpAppServer.Vault
{
    /// <summary>The per-record results of an edit of vault records.</summary>
    public class VaultEditResultList
    {
        public VaultEditResultList() : this(new _ALU_EditResultList())
        {
        }

        public VaultEditResultList(_ALU_EditResultList resultList)
        {
            ResultList = resultList;
        }

        public _ALU_EditResultList ResultList { get; }
    }
}
