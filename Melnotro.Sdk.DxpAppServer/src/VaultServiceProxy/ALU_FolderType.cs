namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    /// <summary>A kind of vault folder.</summary>
    public class ALU_FolderType : ALU_Object
    {
        public string Description { get; set; }
    }
}
