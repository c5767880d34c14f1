using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;

namespace Melnotro.Sdk.DxpAppServer.Vault
{
    /// <summary>Items to move, each into its new folder.</summary>
    public class VaultMoveItemList
    {
        public VaultMoveItemList(_ALU_MoveItemList moveItemList)
        {
            MoveItemList = moveItemList;
        }

        public _ALU_MoveItemList MoveItemList { get; }

        public int Count => MoveItemList.Count;
    }
}
