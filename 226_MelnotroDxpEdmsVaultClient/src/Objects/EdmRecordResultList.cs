/*
 * Result holding an ordered list of per-record results, with lookup of the first failed record and
 * deep copying of the list.
 */
using System.Collections.Generic;
namespace Melnotro.Dxp.Edms.VaultClient.Objects
{
    internal class EdmRecordResultList : EdmResult, Rt_EDMS.IEDM_RecordResultList, Rt_EDMS.IEDM_Result, Rt_EDMS.IEDM_Object
    {
        private readonly List<Rt_EDMS.IEDM_RecordResult> records = new List<Rt_EDMS.IEDM_RecordResult>();

        public EdmRecordResultList()
        {
        }

        public EdmRecordResultList(IEnumerable<Rt_EDMS.IEDM_RecordResult> records) => this.records.AddRange(records);

        public Rt_EDMS.IEDM_RecordResult AddRecord()
        {
            var record = new EdmRecordResult();
            records.Add(record);
            return record;
        }

        public void ClearRecords() => records.Clear();

        /// <summary>
        /// An index outside 0 to count-1 throws ArgumentOutOfRangeException from the underlying
        /// List, and the same applies to GetRecord.
        /// </summary>
        public void DeleteRecord(int argIndex) => records.RemoveAt(argIndex);

        /// <summary>
        /// Returns -1 when the list is empty or every record reports success.
        /// </summary>
        public int GetFirstErrorIndex() => records.FindIndex(record => !record.GetSuccess());

        /// <summary>
        /// Prefers the first failed record's message. It falls back to the list's own message when
        /// no record failed or when that record's message is null or empty.
        /// </summary>
        public string GetFirstErrorMessage()
        {
            int errorIndex = GetFirstErrorIndex();
            if (errorIndex < 0)
            {
                return GetMessage();
            }
            var message = records[errorIndex].GetMessage();
            return !string.IsNullOrEmpty(message) ? message : GetMessage();
        }

        public Rt_EDMS.IEDM_RecordResult GetRecord(int argIndex) => records[argIndex];

        public int GetRecordsCount() => records.Count;

        public override void CopyTo(Rt_EDMS.IEDM_Object argObject)
        {
            base.CopyTo(argObject);
            if (argObject is Rt_EDMS.IEDM_RecordResultList edmrra)
            {
                // The target is cleared first and gets new records through its own AddRecord, so
                // each record is copied into a fresh object instead of being shared.
                edmrra.ClearRecords();
                foreach (var record in records)
                {
                    var edmrr = edmrra.AddRecord();
                    record.CopyTo(edmrr);
                }
            }
        }

        protected override Rt_EDMS.IEDM_Object CreateSameClass() => new EdmRecordResultList();
    }
}
