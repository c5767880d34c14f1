using System.Collections.Generic;
using System.Linq;
using Melnotro.Dxp.Edms.VaultClient.Objects;
using Rt_EDMS;

namespace Melnotro.Dxp.Edms.VaultClient.Async
{
    /// <summary>
    /// The result of an edit (delete, move): one record result a record, a success when every record
    /// succeeded.
    /// </summary>
    internal sealed class EdmEditResult : EdmAsyncResult<IEnumerable<IEDM_RecordResult>>, IEDM_AsyncBasicResult
    {
        public EdmEditResult(IEDM_AsyncCallback callback, IEDM_AsyncContext context, string vaultGuid) : base(callback, context, vaultGuid)
        {
        }

        protected override EdmResult CreateResult(IEnumerable<IEDM_RecordResult> output)
        {
            var records = new EdmRecordResultList(output.ToList());
            records.SetSuccess(records.GetFirstErrorIndex() < 0);
            return records;
        }
    }
}
