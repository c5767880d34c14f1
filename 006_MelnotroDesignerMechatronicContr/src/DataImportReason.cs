namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// Why is the design data imported
    /// </summary>
    public enum DataImportReason
    {
        /// <summary>
        /// for Baseline
        /// </summary>
        ImportBaseline,

        /// <summary>
        /// for Data Change
        /// </summary>
        ImportChanges,

        /// <summary>
        /// Import of a response coming back from the other side.
        /// </summary>
        ImportResponse,

        /// <summary>
        /// Counterpart of the SaveCollaborationState export reason.
        /// </summary>
        LoadCollaborationState
    }
}
