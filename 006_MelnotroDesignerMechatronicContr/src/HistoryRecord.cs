using System;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// One entry in a change transaction's history log.
    /// </summary>
    public class HistoryRecord : ICloneable
    {
        public int Index { get; set; }

        /// <summary>
        /// This is one of ICMIDX_TRANSACTION_STATE_Accept etc.
        /// </summary>
        public string TransactionState { get; set; }
        public string Login { get; set; }
        public DateTime Date { get; set; }
        public string ToolName { get; set; }
        public string ToolRevision { get; set; }
        public string Comments { get; set; }

        /// <summary>
        /// Shallow copy, enough here because every field is a value or a string.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    /// <summary>
    /// The historyManager records are associated with a transaction state.
    /// </summary>
    public class HistoryRecordTransactionStates
    {
        public const string Initial = "ICMIDX_TRANSACTION_STATE_INITIAL";
        public const string Accept = "ICMIDX_TRANSACTION_STATE_ACCEPT";
        public const string Reject = "ICMIDX_TRANSACTION_STATE_REJECT";
    }
}
