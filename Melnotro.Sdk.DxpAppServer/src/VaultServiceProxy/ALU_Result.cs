namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    /// <summary>Whether a vault operation succeeded, and the service's message when it did not.</summary>
    public class ALU_Result
    {
        public bool Success { get; set; }

        public string Message { get; set; }
    }
}
