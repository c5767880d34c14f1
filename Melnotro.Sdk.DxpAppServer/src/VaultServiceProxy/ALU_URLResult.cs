namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    /// <summary>The download address of one revision.</summary>
    public class ALU_URLResult : ALU_Result
    {
        public string GUID { get; set; }

        public string URL { get; set; }
    }
}
