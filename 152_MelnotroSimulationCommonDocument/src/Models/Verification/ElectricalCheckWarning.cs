using System;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Verification
{
    /// <summary>
    /// Warning for one electrical check, with its messages and their count at construction time.
    /// </summary>
    public class ElectricalCheckWarning : IVerificationWarning
    {
        public ElectricalCheckWarning(SCHInterfaces.ISchDocument schDocument, ElectricalCheckType checkType, Messenger.Messages messages)
        {
            SchDocument = schDocument;
            CheckType = checkType;
            Messages = messages;
            // Count is taken once and does not follow later changes to Messages.
            Count = messages.Count;
        }

        /// <summary>
        /// Schematic document.
        /// </summary>
        public SCHInterfaces.ISchDocument SchDocument { get; }

        /// <summary>
        /// Type of verification.
        /// </summary>
        public ElectricalCheckType CheckType { get; }

        /// <summary>
        /// Collection of messages related to the warning.
        /// </summary>
        public Messenger.Messages Messages { get; }

        /// <summary>
        /// Total messages counter.
        /// </summary>
        public int Count { get; }
    }
}
