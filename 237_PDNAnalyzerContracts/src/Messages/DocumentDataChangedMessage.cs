namespace PDNAnalyzer.Contracts.Messages
{
    /// <summary>
    /// Broadcast when document data changes. The flag lets one message type report both a change
    /// and a reset to unchanged.
    /// </summary>
    public class DocumentDataChangedMessage : MessageBase
    {
        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="sender">The message sender.</param>
        /// <param name="changed">Flag that show data changed or not</param>
        public DocumentDataChangedMessage(object sender, bool changed = true)
            : base(sender)
        {
            Changed = changed;
        }
        /// <summary>
        /// Message data.
        /// </summary>
        public bool Changed { get; }
    }
}
