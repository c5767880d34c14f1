namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    /// <summary>A stage of a lifecycle definition; its name is a key of an object's string table.</summary>
    public class ALU_LifeCycleStage : ALU_Object
    {
        public string Name { get; set; }

        public string LifeCycleDefinitionGUID { get; set; }
    }
}
