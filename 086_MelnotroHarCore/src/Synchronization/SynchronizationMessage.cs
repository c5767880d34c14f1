/*
 * A synchronization message pairs text with a cross-probe string. The cross-probe is either given
 * directly or derived later from a schematic data container. WithOwnerDocument fills in the
 * derived cross-probe, and CompareTo orders messages by text, then by cross-probe.
 */
using System.Collections.Generic;
using System.Linq;
using NLog;
using Melnotro.Har.Base.Design;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Har.Core.Synchronization.Utils;

namespace Melnotro.Har.Core.Synchronization
{
    public class SynchronizationMessage : System.IComparable<SynchronizationMessage>
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Set only by the container constructor. It stays null when a cross-probe string is passed
        /// in directly.
        /// </summary>
        private ISchDataContainer dataContainer;

        public string Message { get; }
        public string CrossProbe { get; private set; }

        public SynchronizationMessage(string message, string crossProbe)
        {
            Message = message;
            CrossProbe = crossProbe;

            dataContainer = null;
        }

        public SynchronizationMessage(string message, ISchDataContainer objectToCrossProbe)
        {
            Message = message;
            dataContainer = objectToCrossProbe;

            CrossProbe = null;
        }

        /// <summary>
        /// Mutates this instance and returns it for chaining. It does nothing when the message was
        /// built with a cross-probe string.
        /// </summary>
        public SynchronizationMessage WithOwnerDocument(IEnumerable<HarnessDocument> documents)
        {
            if (dataContainer == null)
                return this;

            var ownerDataItem = dataContainer.GetOwnerContainer();

            // If the owner is not a document, a warning is logged and CrossProbe keeps its current
            // value, which is null for the container constructor.
            if (!(ownerDataItem is ISchDataDocument dataDocument))
            {
                Logger.Warn(dataContainer.GetType().Name + " owner is not document");
                return this;
            }

            // Documents are matched by unique id, ignoring case. When none matches, ownerDocument
            // is null and is still passed to the factory.
            var ownerDocument = documents.FirstOrDefault(doc => string.Equals(doc.GetUniqueId(), dataDocument.GetUniqueId(), System.StringComparison.OrdinalIgnoreCase));

            this.CrossProbe = HarnessSynchronizationCrossProbeStringFactory.Instance.CreateCrossProbeString(dataContainer, ownerDocument);
            return this;
        }

        /// <summary>
        /// Both comparisons are ordinal. A null CrossProbe sorts before any non-null one when the
        /// messages are equal, and a null other throws.
        /// </summary>
        public int CompareTo(SynchronizationMessage other)
        {
            int compareResult = string.Compare(Message, other.Message, System.StringComparison.Ordinal);
            if (compareResult != 0)
                return compareResult;

            return string.Compare(CrossProbe, other.CrossProbe, System.StringComparison.Ordinal);
        }
    }
}
