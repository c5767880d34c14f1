using System;

namespace ComponentSync.Core.Configuration
{
    /// <summary>
    ///     Provides details for the data source events.
    /// </summary>
    public class DataSourceEventArgs : EventArgs
    {
        /// <summary>
        /// Carries the source that was added or removed; the table and mapping argument types
        /// derive from this one.
        /// </summary>
        public DataSourceEventArgs(DataSource dataSource)
        {
            DataSource = dataSource;
        }

        /// <summary>
        ///     The Data Source the event relates to.
        /// </summary>
        public DataSource DataSource { get; }
    }
}
