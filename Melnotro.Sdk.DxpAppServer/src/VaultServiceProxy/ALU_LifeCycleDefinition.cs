namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    /// <summary>A lifecycle definition (the states and stages a revision goes through).</summary>
    public class ALU_LifeCycleDefinition : ALU_Object
    {
    }
}
