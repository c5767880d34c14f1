/*
 * Wraps a lifecycle definition record, as the client's lookup by GUID returns it.
 */
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;

namespace Melnotro.Sdk.DxpAppServer
{
    public class VaultLifeCycleDefinition : VaultObject<ALU_LifeCycleDefinition>
    {
        public VaultLifeCycleDefinition(ALU_LifeCycleDefinition data) : base(data)
        {
        }
    }
}
