using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;

namespace Melnotro.Sdk.DxpAppServer.Vault
{
    /// <summary>Folders to move, each under its new parent.</summary>
    public class VaultMoveFolderList
    {
        public VaultMoveFolderList(_ALU_MoveFolderList moveFolderList)
        {
            MoveFolderList = moveFolderList;
        }

        public _ALU_MoveFolderList MoveFolderList { get; }

        public int Count => MoveFolderList.Count;
    }
}
