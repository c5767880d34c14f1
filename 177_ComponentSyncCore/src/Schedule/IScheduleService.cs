#region Using directives


#endregion

namespace ComponentSync.Core.Schedule
{
    /// <summary>
    /// Сервис расписания.
    /// </summary>
    public interface ISyncScheduleService
    {
        /// <summary>
        /// Путь к конфигурационному файлу.
        /// </summary>
        string ConfigurationFilePath { get; }

        /// <summary>
        /// Путь к локальному исполнителю.
        /// </summary>
        string ExecutorFilePath { get;}

        /// <summary>
        /// Manages the single scheduled synchronization task; the MoreThanOneTask reason below
        /// covers more than one being found.
        /// </summary>
        SyncTaskInfo GetTask();
        void RemoveTask();
        void CreateTask(SyncTaskInfo syncTaskInfo);
    }

    /// <summary>
    /// Тип ошибки ScheduleServices
    /// </summary>
    public enum ScheduleServiceErrorReason
    {
        /// <summary>
        /// Reasons a schedule service operation can fail; Unexpected is for anything not covered by
        /// the others.
        /// </summary>
        MoreThanOneTask,
        IncompatibleTask,
        PasswordIncorrect,
        Unexpected
    }
}
