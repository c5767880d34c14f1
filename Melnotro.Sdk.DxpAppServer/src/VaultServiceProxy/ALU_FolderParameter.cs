namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    /// <summary>
    /// A parameter of a folder: its name (HRID) and the value items added to it get.
    /// </summary>
    public class ALU_FolderParameter : ALU_Object
    {
        public string DefaultValue { get; set; }
        public string FolderGUID { get; set; }
    }
}
