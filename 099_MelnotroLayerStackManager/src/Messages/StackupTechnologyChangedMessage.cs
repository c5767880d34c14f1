namespace Melnotro.LayerStackManager.Messages
{
    /// <summary>
    /// Message that the stackup technology has changed in a document
    /// </summary>
    public class StackupTechnologyChangedMessage : DocumentMessageBase
    {
        /// <summary>
        /// Carries only the sender and document id; receivers must re-read the technology from the
        /// document.
        /// </summary>
        public StackupTechnologyChangedMessage(object sender, System.Guid documentId) : base(sender, documentId)
        {
        }
    }
}
