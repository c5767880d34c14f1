/*
 * Async result of a folder type read. GetFolderTypes hands the found non-null folder types to the
 * host as an interface list.
 */
using Rt_EDMS;

namespace Melnotro.Dxp.Edms.VaultClient.Async
{
    internal sealed class UlbFolderTypesResult : UlbResult<IULB_FolderType>, IULB_FolderTypesResult
    {
        public UlbFolderTypesResult(IEDM_AsyncCallback callback, IEDM_AsyncContext context, string vaultGuid) : base(callback, context, vaultGuid)
        {
        }

        public rt_basic.IInterfaceList GetFolderTypes() => ToInterfaceList();
    }
}
