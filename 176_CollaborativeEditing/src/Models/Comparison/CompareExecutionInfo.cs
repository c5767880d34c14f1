namespace CollaborativeEditing.Models.Comparison
{
    // This structure only contains the information we explicitly say it can contain. The human-readable string, and the percentage done 
    // if thats criteria are met
    public struct CompareExecutionInfo
    {
        /// <summary>
        /// Holds the localized text, not the raw state string the comparer reports.
        /// </summary>
        public string CurrentState { get; set; }
        public int PercentDone { get; set; }

        // Was the process canceled?
        public bool Canceled { get; set; }
    }
}
