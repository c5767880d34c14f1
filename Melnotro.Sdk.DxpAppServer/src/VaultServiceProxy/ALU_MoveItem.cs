namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    /// <summary>An item to move into a folder.</summary>
    public class ALU_MoveItem
    {
        public string GUID { get; set; }

        public string FolderGUID { get; set; }
    }
}
