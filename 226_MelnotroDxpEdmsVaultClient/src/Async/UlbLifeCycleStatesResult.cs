/*
 * Async result of a life cycle state read. GetLifeCycleStates returns the found non-null states as
 * the host's interface list.
 */
using Rt_EDMS;

namespace Melnotro.Dxp.Edms.VaultClient.Async
{
    internal sealed class UlbLifeCycleStatesResult : UlbResult<IULB_LifeCycleState>, IULB_LifeCycleStatesResult
    {
        public UlbLifeCycleStatesResult(IEDM_AsyncCallback callback, IEDM_AsyncContext context, string vaultGuid) : base(callback, context, vaultGuid)
        {
        }

        public rt_basic.IInterfaceList GetLifeCycleStates() => ToInterfaceList();
    }
}
