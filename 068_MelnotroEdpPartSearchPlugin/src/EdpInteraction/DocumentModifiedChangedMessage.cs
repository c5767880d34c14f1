using RT_ClientServerInterface;

namespace Melnotro.Edp.PartSearch.Plugin.EdpInteraction
{
    /// <summary>
    /// Represents a message that is sent whenever the dirty (modified) state of a
    /// document changes.
    /// </summary>
    public class DocumentModifiedChangedMessage
    {
        /// <summary>
        /// The document whose modified state changed; it is fixed when the message is created.
        /// </summary>
        public IServerDocument Document { get; }

        public DocumentModifiedChangedMessage(IServerDocument document)
        {
            Document = document;
        }
    }
}
