namespace SelsaRix.Importer.Model
{
    /// <summary>
    /// any job executing operation phase
    /// </summary>
    public enum StateType
    {
        /// <summary>
        /// Phase not started
        /// </summary>
        Pending = 0,
        /// <summary>
        /// Operation in progress
        /// </summary>
        InProgress = 1,
        /// <summary>
        /// Operation completed
        /// </summary>
        Success = 2,

        /// <summary>
        /// Operation canceled
        /// </summary>
        Canceled = 3,
        /// <summary>
        /// Error occurred
        /// </summary>
        Failed = 4
    }
}
