namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// Why is the design data exported
    /// </summary>
    public enum DataExportReason
    {
        /// <summary>
        /// for Baseline (used also for first commit)
        /// </summary>
        ExportBaseline,

        /// <summary>
        /// for Data Change
        /// </summary>
        ExportChanges,

        /// <summary>
        /// Export that stores the collaboration state instead of sending data to the other side.
        /// </summary>
        SaveCollaborationState 
    }
}
