/*
 * Wraps a lifecycle stage record, exposing its name and the definition it belongs to;
 * GetLifeCycleStagesAsync returns these.
 */
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;

namespace Melnotro.Sdk.DxpAppServer
{
    public class VaultLifeCycleStage : VaultObject<ALU_LifeCycleStage>
    {
        public VaultLifeCycleStage(ALU_LifeCycleStage data) : base(data)
        {
        }

        public string Name => Data.Name;

        public string LifeCycleDefinitionGUID => Data.LifeCycleDefinitionGUID;
    }
}
