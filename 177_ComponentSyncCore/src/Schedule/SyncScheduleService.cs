/*
 * Keeps at most one Windows Task Scheduler task that runs a given executor with a given
 * configuration file, inside a named subfolder of a shared top-level task folder.
 * GetAllAssociatedTasks finds tasks by matching the first exec action's program and argument
 * against the two paths held from construction, and GetTask, RemoveTask and CreateTask all build
 * on that lookup. ConvertFromWinTask turns a scheduler task back into a SyncTaskInfo and rejects
 * trigger shapes it cannot express. Failures reach callers as ScheduleServiceErrorException with a
 * reason code.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Threading.Tasks;
using Microsoft.Win32.TaskScheduler;
using System.Security;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace ComponentSync.Core.Schedule
{
    public class SyncScheduleService : ISyncScheduleService
    {
        /// <summary>
        /// All three values must be non-blank. They are fixed for the instance and decide which
        /// subfolder is searched and which tasks count as associated.
        /// </summary>
        public SyncScheduleService(string windowsTaskSchedulerFolder, string configurationFilePath, string executorFilePath)
        {
            if (string.IsNullOrWhiteSpace(windowsTaskSchedulerFolder))
                throw new ArgumentException(nameof(windowsTaskSchedulerFolder));
            if (string.IsNullOrWhiteSpace(configurationFilePath))
                throw new ArgumentNullException(nameof(configurationFilePath));
            if (string.IsNullOrWhiteSpace(executorFilePath))
                throw new ArgumentNullException(nameof(executorFilePath));

            WindowsTaskSchedulerFolder = windowsTaskSchedulerFolder;
            ConfigurationFilePath = configurationFilePath;
            ExecutorFilePath = executorFilePath;
        }

        public string WindowsTaskSchedulerFolder { get; }
        public string ConfigurationFilePath { get; }
        public string ExecutorFilePath { get; }

        /// <summary>
        /// Returns null when no associated task exists and the converted task when exactly one
        /// exists; several tasks throw MoreThanOneTask. IncompatibleTask from conversion passes
        /// through unchanged, while any other exception becomes Unexpected.
        /// </summary>
        public SyncTaskInfo GetTask()
        {
            try
            {
                var winTasks = GetAllAssociatedTasks();

                if (winTasks.Count > 1)
                    throw new ScheduleServiceErrorException("There are more than one task. Only one should remain.", ScheduleServiceErrorReason.MoreThanOneTask);

                if (winTasks.Count == 0)
                    return null;

                var winTask = winTasks[0];
                return ConvertFromWinTask(winTask);
            }
            catch (ScheduleServiceErrorException)
            {
                throw;
            }
            catch (Exception)
            {
                // something unexpected happened...
                throw new ScheduleServiceErrorException("Unexpected exception while trying to load associated task", ScheduleServiceErrorReason.Unexpected);
            }
        }
        /// <summary>
        /// Deletes every associated task. When the folder is missing, GetTaskFolder returns null,
        /// but GetAllAssociatedTasks then returns an empty list, so the loop never touches the null
        /// folder.
        /// </summary>
        public void RemoveTask()
        {
            try
            {
                var winTasksFolder = GetTaskFolder(false);
                foreach (var task in GetAllAssociatedTasks().ToArray())
                    winTasksFolder.DeleteTask(task.Name);
            }
            catch (Exception e)
            {
                throw new ScheduleServiceErrorException("An error occurred while removing task", ScheduleServiceErrorReason.Unexpected, e);
            }
        }
        /// <summary>
        /// Creates or updates the associated task from syncTaskInfo. Errors while inspecting
        /// existing tasks are ignored. From building the definition onward, password failures
        /// become PasswordIncorrect and everything else becomes Unexpected.
        /// </summary>
        public void CreateTask(SyncTaskInfo syncTaskInfo)
        {
            Microsoft.Win32.TaskScheduler.Task currentTask = null;
            try
            {
                var alreadyRegisteredTasks = GetAllAssociatedTasks();
                if (alreadyRegisteredTasks.Count > 1)
                {
                    // With several matches all of them are deleted and currentTask stays null, so
                    // a fresh task is built and registered below under a free name.
                    RemoveTask();
                }
                else if (alreadyRegisteredTasks.Count > 0)
                {
                    // Called only to validate; currentTask is set first so an incompatible task
                    // is updated in place rather than duplicated.
                    currentTask = alreadyRegisteredTasks[0];
                    ConvertFromWinTask(alreadyRegisteredTasks[0]);
                }
            }
            catch (Exception)
            {
                // here we may fail if our <Exec> has non optimal name (with inner quotes for example)
                // in this case we just ignore because it will be fixed when the task is updated below anyway
            }

            try
            {
                // Reusing the existing definition keeps its other settings; only the triggers, the
                // actions and, in interactive mode, the logon type are replaced.
                var winTask = currentTask?.Definition ?? TaskService.Instance.NewTask();

                // set trigger...
                winTask.Triggers.Clear();
                // ExecuteAtTime and DaysOfExecution are read with .Value, so Daily or Weekly info
                // without them throws InvalidOperationException, which the outer catch reports as
                // Unexpected. A missing Interval defaults to 1.
                switch (syncTaskInfo.Trigger)
                {
                    case SyncTaskTrigger.OnLogon:
                        // The logon trigger is tied to the Windows account running this code.
                        winTask.Triggers.Add(new LogonTrigger { UserId = WindowsIdentity.GetCurrent().Name });
                        break;

                    case SyncTaskTrigger.Daily:
                        winTask.Triggers.Add(new DailyTrigger()
                        {
                            StartBoundary = syncTaskInfo.ExecuteAtTime.Value,
                            DaysInterval = syncTaskInfo.Interval ?? 1
                        });
                        break;

                    // The days flags are cast by number to the library's DaysOfTheWeek, so
                    // SyncTaskDaysOfWeek values must match its bit layout; ConvertFromWinTask
                    // casts back the same way.
                    case SyncTaskTrigger.Weekly:
                        winTask.Triggers.Add(new WeeklyTrigger()
                        {
                            StartBoundary = syncTaskInfo.ExecuteAtTime.Value,
                            WeeksInterval = syncTaskInfo.Interval ?? 1,
                            DaysOfWeek = (DaysOfTheWeek)syncTaskInfo.DaysOfExecution.Value
                        });
                        break;
                }

                // set action...
                winTask.Actions.Clear();
                // The configuration path is passed quoted so a path with spaces stays one
                // argument. GetAllAssociatedTasks strips those quotes again when matching.
                winTask.Actions.Add(new ExecAction(ExecutorFilePath, EnsureQuoted(ConfigurationFilePath), null));

                // save task...
                var winTasksFolder = GetTaskFolder(true);

                // New tasks are named after the configuration file without its extension.
                var desiredTaskName = Path.GetFileNameWithoutExtension(ConfigurationFilePath);
                var taskName = desiredTaskName;

                // check name existence only for new task (name will be the same for update case) 
                if (currentTask == null)
                {
                    var winTasks = winTasksFolder.AllTasks.ToArray();
                    // Appends a counter until the name is free in this subfolder. With Sync and
                    // Sync1 present, i=0 gives Sync1, which is taken, and i=1 gives Sync2, which
                    // ends the loop.
                    for (var i = 0; winTasks.Any(t => t.Name == taskName); i++)
                        taskName = desiredTaskName + (i + 1).ToString();
                }
                else
                {
                    // An update keeps the current name, so registration replaces that same task.
                    taskName = currentTask.Name;
                }

                if (syncTaskInfo.ExecutionType == SyncTaskExecutionType.RunOnlyIfUserLoggedOn)
                {
                    // Interactive mode registers without credentials, so the task runs only while
                    // the user is logged on.
                    winTask.Principal.LogonType = TaskLogonType.InteractiveToken;
                    winTasksFolder.RegisterTaskDefinition(taskName, winTask);
                }
                else
                {
                    try
                    {
                        // Registers under the current Windows account with its password converted
                        // to a string, so the task can run whether or not the user is logged on. A
                        // null AccountPassword arrives here as an empty string.
                        winTasksFolder.RegisterTaskDefinition(taskName, winTask, TaskCreation.CreateOrUpdate,
                            WindowsIdentity.GetCurrent().Name, SecureStringToString(syncTaskInfo.AccountPassword), TaskLogonType.Password);
                    }
                    catch (COMException ce)
                    {
                        // Failures that look like a bad password are reported as such; other COM
                        // errors are rethrown and reported as unexpected.
                        if (ce.Message.ToUpper().Contains("HRESULT: 0x8007052E") || ce.Message.ToLower().Contains("password"))
                            throw new ScheduleServiceErrorException("Password is incorrect", ScheduleServiceErrorReason.PasswordIncorrect, ce);
                        throw;
                    }
                }
            }
            catch (ScheduleServiceErrorException)
            {
                // Rethrown as is, so PasswordIncorrect and other reasons set above are not
                // rewrapped as Unexpected by the next handler.
                throw;
            }
            catch (Exception e)
            {
                throw new ScheduleServiceErrorException("An error occured while creation task", ScheduleServiceErrorReason.Unexpected, e);
            }
        }

        /// <summary>
        /// Accepts exactly one Daily, Weekly or Logon trigger and throws IncompatibleTask
        /// otherwise. A Password logon type maps to RunIfUserLoggedOnAndNot and any other to
        /// RunOnlyIfUserLoggedOn. The password cannot be read back, so the result carries null.
        /// </summary>
        private SyncTaskInfo ConvertFromWinTask(Microsoft.Win32.TaskScheduler.Task winTask)
        {
            if (winTask.Definition.Triggers.Count != 1)
                throw new ScheduleServiceErrorException("Task triggers count is incompatible. Should be only one.", ScheduleServiceErrorReason.IncompatibleTask);
            var trigger = winTask.Definition.Triggers[0];
            var executionType = winTask.Definition.Principal.LogonType == TaskLogonType.Password
                ? SyncTaskExecutionType.RunIfUserLoggedOnAndNot
                : SyncTaskExecutionType.RunOnlyIfUserLoggedOn;
            switch (trigger.TriggerType)
            {
                case TaskTriggerType.Daily:
                    var dailyTrigger = (DailyTrigger)trigger;
                    return SyncTaskInfo.CreateDaily(dailyTrigger.StartBoundary, dailyTrigger.DaysInterval, executionType, null);

                case TaskTriggerType.Weekly:
                    var weeklyTrigger = (WeeklyTrigger)trigger;
                    return SyncTaskInfo.CreateWeekly(weeklyTrigger.StartBoundary, weeklyTrigger.WeeksInterval, (SyncTaskDaysOfWeek)weeklyTrigger.DaysOfWeek, executionType, null);

                case TaskTriggerType.Logon:
                    // The logon case ignores the computed execution type and reports
                    // RunOnlyIfUserLoggedOn.
                    return SyncTaskInfo.CreateOnLogon();

                default:
                    throw new ScheduleServiceErrorException($"Task trigger type '{winTask.Definition.Triggers[0].TriggerType}'' is incompartible",
                        ScheduleServiceErrorReason.IncompatibleTask);
            }
        }

        /// <summary>
        /// Returns an empty list when the subfolder does not exist. Only each task's first action
        /// is examined, and it qualifies only as an exec action whose program and argument equal
        /// ExecutorFilePath and ConfigurationFilePath.
        /// </summary>
        private List<Microsoft.Win32.TaskScheduler.Task> GetAllAssociatedTasks()
        {
            var allTasks = new List<Microsoft.Win32.TaskScheduler.Task>();

            var folder = GetTaskFolder(false);
            if (folder == null)
                return allTasks;

            foreach (var task in folder.AllTasks)
            {
                if (task.Definition.Actions.Count <= 0 || task.Definition.Actions[0].ActionType != TaskActionType.Execute)
                {
                    continue;
                }

                if (!(task.Definition.Actions[0] is ExecAction execAction))
                {
                    continue;
                }

                // keep only tasks that run this executor with this configuration file
                bool isOk = SamePath(execAction.Path, ExecutorFilePath) && SamePath(execAction.Arguments, ConfigurationFilePath);

                if (isOk)
                    allTasks.Add(task);
            }

            return allTasks;
        }

        /// <summary>
        /// With allowCreate false, returns null when either folder is missing; with true, creates
        /// whichever is missing. The top-level name is compared exactly, the subfolder name
        /// ignoring case.
        /// </summary>
        private TaskFolder GetTaskFolder(bool allowCreate)
        {
            var atltiumFolder = TaskService.Instance.RootFolder.SubFolders.FirstOrDefault(f => f.Name == Constants.MelnotroTasksFolderName);
            if (atltiumFolder == null)
            {
                if (allowCreate)
                {
                    atltiumFolder = TaskService.Instance.RootFolder.CreateFolder(Constants.MelnotroTasksFolderName, null, false);
                }
                else
                {
                    // for delete operation here's no folder => all is done
                    return null;
                }
            }

            var res = atltiumFolder.SubFolders.FirstOrDefault(f => string.Equals(f.Name, WindowsTaskSchedulerFolder, StringComparison.InvariantCultureIgnoreCase));
            if (res == null && allowCreate)
                res = atltiumFolder.CreateFolder(WindowsTaskSchedulerFolder, null, false);
            return res;
        }

        /// <summary>
        /// Strips any quotes at both ends and adds one pair, so my config.CmpSync and "my
        /// config.CmpSync" both become "my config.CmpSync"; null stays null.
        /// </summary>
        private string EnsureQuoted(string str)
        {
            if (str == null)
                return null;

            var trimmed = str.Trim('\"');
            return "\"" + trimmed + "\"";
        }

        /// <summary>
        /// Only quotes at the ends are ignored. The ordinal comparison is case-sensitive, so paths
        /// that differ in letter case or separator style count as different.
        /// </summary>
        private bool SamePath(string path1, string path2)
        {
            return string.Equals(path1.Trim('\"'), path2.Trim('\"'), StringComparison.Ordinal);
        }

        /// <summary>
        /// Convert secure string to plain string.
        /// </summary>
        /// <param name="secureString">The secure string to convert.</param>
        /// <remarks>Deal with plain text passwords as briefly as possible.</remarks>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private string SecureStringToString(SecureString secureString)
        {
            // A null password becomes an empty string, which CreateTask passes on to registration.
            if (secureString == null)
                return string.Empty;

            IntPtr ptrStr = IntPtr.Zero;
            try
            {
                // The unmanaged copy is zeroed and freed in finally, even if building the managed
                // string fails.
                ptrStr = Marshal.SecureStringToGlobalAllocUnicode(secureString);
                return Marshal.PtrToStringUni(ptrStr);
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(ptrStr);
            }
        }
    }
}
