namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    /// <summary>
    /// A content type of the vault (symbol, footprint, simulation model ...), known by its GUID.
    /// </summary>
    public class ALU_ContentType : ALU_Object
    {
    }
}
