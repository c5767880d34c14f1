namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    /// <summary>A folder to move under a new parent folder.</summary>
    public class ALU_MoveFolder
    {
        public string GUID { get; set; }

        public string ParentFolderGUID { get; set; }
    }
}
