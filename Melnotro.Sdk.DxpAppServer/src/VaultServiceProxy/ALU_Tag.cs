namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    /// <summary>
    /// A tag of the vault (a component type among them), named by its HRID.
    /// </summary>
    public class ALU_Tag : ALU_Object
    {
    }
}
