using System;
using System.Security;
using System.Windows.Input;
using ComponentSync.Core.Schedule;
using Melnotro.Controls.Wpf;

namespace ComponentSync.Server.ViewModels;

/// <summary>
/// The schedule of a configuration's synchronization: the task the schedule service holds for it,
/// shown for editing, saved (with the account's password where it runs while the user is logged
/// off) or removed. Several tasks for the configuration, or one the service cannot read, are removed
/// when the user confirms.
/// </summary>
public class SchedulerViewModel : NotifyPropertyChangedBase
{
    private readonly IDialogManager dialogManager;
    private bool isScheduled;
    private SyncTaskTrigger trigger = SyncTaskTrigger.Daily;
    private DateTime executeAt = DateTime.Today;
    private short interval = 1;
    private SyncTaskDaysOfWeek daysOfWeek = SyncTaskDaysOfWeek.Monday;
    private SyncTaskExecutionType executionType = SyncTaskExecutionType.RunOnlyIfUserLoggedOn;
    private string errorText;

    public SchedulerViewModel(ISyncScheduleService scheduleService, IDialogManager dialogManager)
    {
        ScheduleService = scheduleService;
        this.dialogManager = dialogManager;
        SaveCommand = new SimpleCommand(Save);
        RemoveCommand = new SimpleCommand(Remove, () => IsScheduled);
        Load();
    }

    public ISyncScheduleService ScheduleService { get; }

    public bool IsScheduled { get => isScheduled; private set => Set(ref isScheduled, value); }

    public Array Triggers => Enum.GetValues(typeof(SyncTaskTrigger));

    public Array ExecutionTypes => Enum.GetValues(typeof(SyncTaskExecutionType));

    public SyncTaskTrigger Trigger { get => trigger; set => Set(ref trigger, value); }

    /// <summary>The first run (its time of day the time of each run); daily and weekly.</summary>
    public DateTime ExecuteAt { get => executeAt; set => Set(ref executeAt, value); }

    /// <summary>Days between runs (daily) or weeks (weekly).</summary>
    public short Interval { get => interval; set => Set(ref interval, value); }

    /// <summary>The days of a weekly run.</summary>
    public SyncTaskDaysOfWeek DaysOfWeek { get => daysOfWeek; set => Set(ref daysOfWeek, value); }

    public SyncTaskExecutionType ExecutionType { get => executionType; set => Set(ref executionType, value); }

    /// <summary>Why the schedule could not be read, saved or removed; null when it could.</summary>
    public string ErrorText { get => errorText; private set => Set(ref errorText, value); }

    public ICommand SaveCommand { get; }

    public ICommand RemoveCommand { get; }

    private void Load()
    {
        try
        {
            Show(ScheduleService.GetTask());
        }
        catch (ScheduleServiceErrorException e) when (e.Reason == ScheduleServiceErrorReason.MoreThanOneTask || e.Reason == ScheduleServiceErrorReason.IncompatibleTask)
        {
            var confirmed = e.Reason == ScheduleServiceErrorReason.MoreThanOneTask
                ? dialogManager.DisplayRemoveMultipleSchedulesConfirmation()
                : dialogManager.DisplayRemoveIncompatibleScheduleConfirmation();
            if (confirmed)
            {
                Remove();
            }
            else
            {
                ErrorText = e.Message;
            }
        }
        catch (ScheduleServiceErrorException e)
        {
            ErrorText = e.Message;
        }
    }

    private void Show(SyncTaskInfo task)
    {
        IsScheduled = task != null;
        if (task == null)
        {
            return;
        }

        Trigger = task.Trigger;
        ExecuteAt = task.ExecuteAtTime ?? ExecuteAt;
        Interval = task.Interval ?? Interval;
        DaysOfWeek = task.DaysOfExecution ?? DaysOfWeek;
        ExecutionType = task.ExecutionType;
    }

    private void Save()
    {
        SecureString password = null;
        if (Trigger != SyncTaskTrigger.OnLogon && ExecutionType == SyncTaskExecutionType.RunIfUserLoggedOnAndNot
            && !dialogManager.DisplayAccountPasswordDialog(out password))
        {
            return;
        }

        try
        {
            ScheduleService.CreateTask(Trigger switch
            {
                SyncTaskTrigger.Daily => SyncTaskInfo.CreateDaily(ExecuteAt, Interval, ExecutionType, password),
                SyncTaskTrigger.Weekly => SyncTaskInfo.CreateWeekly(ExecuteAt, Interval, DaysOfWeek, ExecutionType, password),
                _ => SyncTaskInfo.CreateOnLogon(),
            });
            IsScheduled = true;
            ErrorText = null;
        }
        catch (Exception e) when (e is ScheduleServiceErrorException || e is ArgumentOutOfRangeException)
        {
            ErrorText = e.Message;
        }
    }

    private void Remove()
    {
        try
        {
            ScheduleService.RemoveTask();
            IsScheduled = false;
            ErrorText = null;
        }
        catch (ScheduleServiceErrorException e)
        {
            ErrorText = e.Message;
        }
    }
}
