namespace SDKImporter.Zuken.CR5000
{
    /// <summary>
    /// Waiting is the first member, so it has the value 0 and is the default for an unset status.
    /// </summary>
    internal enum LoaderStatus
    {
        /// <summary>
        /// The loader is waiting to do work.
        /// </summary>
        Waiting,
        /// <summary>
        /// The loader is currently doing work. You should wait till it is done.
        /// </summary>
        Busy,
        /// <summary>
        /// The loader encountered an error.
        /// </summary>
        Error,
        /// <summary>
        /// The loader's work was cancelled by the user or an other process.
        /// </summary>
        Cancelled,
        /// <summary>
        /// The loader succeeded in it's load action.
        /// </summary>
        Succeed
    }
}
