using System;

namespace ComponentSync.Core.Schedule
{
    /// <summary>
    ///     Represents days of week for synchronization task.
    /// </summary>
    [Flags]
    public enum SyncTaskDaysOfWeek : short
    {
        /// <summary>
        ///     Sunday.
        /// </summary>
        Sunday = 1,
        /// <summary>
        ///     Monday.
        /// </summary>
        Monday = 2,
        /// <summary>
        ///     Tuesday.
        /// </summary>
        Tuesday = 4,
        /// <summary>
        ///     Wednesday.
        /// </summary>
        Wednesday = 8,
        /// <summary>
        ///     Thursday.
        /// </summary>
        Thursday = 16,
        /// <summary>
        ///     Friday.
        /// </summary>
        Friday = 32,
        /// <summary>
        ///     Saturday.
        /// </summary>
        Saturday = 64,
        /// <summary>
        ///     All days.
        /// </summary>
        AllDays = 127
    }

    /// <summary>
    /// Represents execution type for synchronization task.
    /// </summary>
    public enum SyncTaskExecutionType
    {
        /// <summary>
        ///     Run synchronization only when current user has logged on.
        /// </summary>
        RunOnlyIfUserLoggedOn,

        /// <summary>
        ///     Run synchronization whether user is logged on or logged off.
        /// </summary>
        RunIfUserLoggedOnAndNot
    }

    /// <summary>
    ///     Represents trigger for synchronization task.
    /// </summary>
    public enum SyncTaskTrigger
    {
        /// <summary>
        ///     Runs synchronization every specified days.
        /// </summary>
        Daily,

        /// <summary>
        ///     Runs synchronization every specified week days.
        /// </summary>
        Weekly,

        /// <summary>
        ///     Runs synchronization on logon of current user.
        /// </summary>
        OnLogon
    }
}
