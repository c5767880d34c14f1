using ComponentSync.Core.Schedule;
using Melnotro.Controls.Wpf;

namespace ComponentSync.Server.ViewModels;

/// <summary>
/// The schedule of a configuration's synchronization: the task the schedule service holds for it.
/// </summary>
public class SchedulerViewModel : NotifyPropertyChangedBase
{
    public SchedulerViewModel(ISyncScheduleService scheduleService)
    {
        ScheduleService = scheduleService;
    }

    public ISyncScheduleService ScheduleService { get; }

    /// <summary>
    /// Null when the configuration is not scheduled.
    /// </summary>
    public SyncTaskInfo Task => ScheduleService.GetTask();
}
