/*
 * Describes a schedule as an immutable value: trigger kind, start time, repeat interval, weekly
 * days, whether the task runs without a logged-on user, and the account password for that case.
 * The static factories are the only way to build one. Each sets the fields its trigger needs and
 * leaves the rest null. SyncScheduleService reads these fields to build a scheduler task and
 * produces them again from an existing one.
 */
using System;

namespace ComponentSync.Core.Schedule
{
    public class SyncTaskInfo
    {
        // Daily infrastructure
        public static SyncTaskInfo CreateDaily(DateTime executeAt, short interval, SyncTaskExecutionType executionType, System.Security.SecureString accountPassword)
        {
            return new SyncTaskInfo(SyncTaskTrigger.Daily, executeAt, interval, null, executionType, accountPassword);
        }
        public static SyncTaskInfo CreateWeekly(DateTime executeAt, short interval, SyncTaskDaysOfWeek executionDaysOfTheWeek, SyncTaskExecutionType executeIfUserNotLoggedIn, System.Security.SecureString accountPassword)
        {
            // A weekly schedule needs an interval of at least 1.
            if (interval <= 0)
                throw new ArgumentOutOfRangeException(nameof(interval), "Value must be greater than 0");

            return new SyncTaskInfo(SyncTaskTrigger.Weekly, executeAt, interval, executionDaysOfTheWeek, executeIfUserNotLoggedIn, accountPassword);
        }
        public static SyncTaskInfo CreateOnLogon()
        {
            // On-logon schedules carry no time, interval, days or password and always use
            // interactive execution.
            return new SyncTaskInfo(SyncTaskTrigger.OnLogon, null, null, null, SyncTaskExecutionType.RunOnlyIfUserLoggedOn, null);
        }

        private SyncTaskInfo(SyncTaskTrigger trigger, DateTime? executeAt, short? interval, SyncTaskDaysOfWeek? daysOfWeek, SyncTaskExecutionType executionType, System.Security.SecureString accountPassword)
        {
            Trigger = trigger;
            ExecuteAtTime = executeAt;
            Interval = interval;
            DaysOfExecution = daysOfWeek;
            AccountPassword = accountPassword;
            ExecutionType = executionType;
        }

        public SyncTaskTrigger Trigger { get; }
        public DateTime? ExecuteAtTime { get; }
        public System.Security.SecureString AccountPassword { get; }
        public SyncTaskExecutionType ExecutionType { get; }
        // Daily and weekly :
        public short? Interval { get; }
        // Weekly only
        public SyncTaskDaysOfWeek ? DaysOfExecution { get; }
    }
}
