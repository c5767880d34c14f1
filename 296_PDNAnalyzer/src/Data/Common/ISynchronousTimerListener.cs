namespace PDNAnalyzer.Data.Common
{
    /// <summary>
    /// Interface for objects listening to synchronized timer ticks
    /// </summary>
    public interface ISynchronousTimerListener
    {
        /// <summary>
        /// Handles timer tick events
        /// </summary>
        bool OnTick();
    }
}
