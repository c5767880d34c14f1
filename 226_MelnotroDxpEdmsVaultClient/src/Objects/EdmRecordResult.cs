/*
 * A result that also carries a record GUID, which is copied along with the inherited fields when
 * replicated.
 */
namespace Melnotro.Dxp.Edms.VaultClient.Objects
{
    internal class EdmRecordResult : EdmResult, Rt_EDMS.IEDM_RecordResult, Rt_EDMS.IEDM_Result, Rt_EDMS.IEDM_Object
    {
        private string guid;
        public string GetGUID() => guid;
        public void SetGUID(string argValue) => guid = argValue;
        public override void CopyTo(Rt_EDMS.IEDM_Object argObject)
        {
            base.CopyTo(argObject);
            // Base fields are copied first; the GUID is set only when the target is itself a
            // record result.
            if (argObject is Rt_EDMS.IEDM_RecordResult ul)
            {
                ul.SetGUID(guid);
            }
        }

        protected override Rt_EDMS.IEDM_Object CreateSameClass() => new EdmRecordResult();
    }
}
