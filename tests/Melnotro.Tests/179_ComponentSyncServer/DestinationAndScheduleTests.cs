using System;
using System.Collections.Generic;
using System.Security;
using ComponentSync.Core;
using ComponentSync.Core.Configuration;
using ComponentSync.Core.Schedule;
using ComponentSync.Server;
using ComponentSync.Server.ViewModels;
using Melnotro.Controls.Wpf.ColumnSettings;
using Melnotro.Tests.LibraryMigratorEngine;
using Rt_EDMS;
using Xunit;
using Answers = System.Collections.Generic.Dictionary<string, System.Func<object[], object>>;

namespace Melnotro.Tests.ComponentSyncServer
{
    /// <summary>
    /// The synchronization document's destination and schedule, as its main view model makes them
    /// for the window (WPF, which Mono lacks): the destination against the server the client is
    /// signed in to, and the schedule the scheduler dialog edits.
    /// </summary>
    public class DestinationAndScheduleTests
    {
        /// <summary>The dialogs a user answers: each confirmation as given, the password dialog with the password given (none: cancelled).</summary>
        private sealed class Dialogs : IDialogManager
        {
            public bool Confirm;
            public string Password;
            public readonly List<string> Shown = new List<string>();

            public void DisplaySelectColumnsDialog(IEnumerable<ColumnVisibilityViewModel> columnVisibilityViewModels) => Shown.Add("columns");
            public void DisplaySchedulerDialog(SchedulerViewModel schedulerViewModel) => Shown.Add("scheduler");

            public bool DisplayAccountPasswordDialog(out SecureString securePassword)
            {
                Shown.Add("password");
                securePassword = null;
                if (Password == null)
                    return false;
                securePassword = new SecureString();
                foreach (var c in Password)
                    securePassword.AppendChar(c);
                return true;
            }

            public bool DisplayChangeDestinationConfirmation() { Shown.Add("change destination"); return Confirm; }
            public bool DisplayRemoveMultipleSchedulesConfirmation() { Shown.Add("remove schedules"); return Confirm; }
            public bool DisplayRemoveIncompatibleScheduleConfirmation() { Shown.Add("remove incompatible"); return Confirm; }
        }

        /// <summary>The task scheduler's tasks of the configuration: several are reported as the service does.</summary>
        private sealed class Schedule : ISyncScheduleService
        {
            public int Tasks;
            public SyncTaskInfo Created;

            public string ConfigurationFilePath => "Parts.CmpSync";
            public string ExecutorFilePath => "ComponentSync.Executor.exe";

            public SyncTaskInfo GetTask() => Tasks > 1 ? throw new ScheduleServiceErrorException("several tasks", ScheduleServiceErrorReason.MoreThanOneTask) : null;
            public void RemoveTask() => Tasks = 0;
            public void CreateTask(SyncTaskInfo syncTaskInfo) { Created = syncTaskInfo; Tasks = 1; }
        }

        /// <summary>
        /// The client signed in to the server at the address (none: not connected), with the sign-in
        /// it keeps for it; the server supports the synchronization and the user's licence allows it as given.
        /// </summary>
        private static IEDMS_DXPServerManager Client(string address, bool supported = true, bool allowed = true)
        {
            var vault = HostObject<IEDMS_Vault>.Of(new Answers
            {
                ["GetVaultGUID"] = a => "{V1}",
                ["GetHRID"] = a => "Parts Server",
                ["GetHostName"] = a => "parts",
                ["IsFeatureSupported"] = a => supported && (string)a[0] == "DBLibSyncSupport",
            });
            var settings = HostObject<IEDMS_ServerSettings>.Of(new Answers
            {
                ["GetHostName"] = a => address,
                ["GetUserName"] = a => "admin",
                ["GetPassword"] = a => "secret",
            });
            return HostObject<IEDMS_DXPServerManager>.Of(new Answers
            {
                ["IsConnected"] = a => address != null,
                ["GetEnterpriseVault"] = a => vault,
                ["GetServersSettings"] = a => HostObject<IEDMS_ServersSettings>.Of(new Answers { ["GetServerById"] = a2 => (string)a2[0] == "{V1}" ? settings : null }),
                ["GetUserInfo"] = a => HostObject<IEDMS_DXPServerUserInfo>.Of(new Answers { ["FeatureAllowed"] = a2 => allowed && (string)a2[0] == "Melnotro_AFS_CompSync_Client" }),
            });
        }

        [Fact]
        public void Destination_becomes_the_signed_in_server_and_is_checked_against_it()
        {
            var configuration = new ComponentSyncConfiguration();
            var dialogs = new Dialogs();
            IEDMS_DXPServerManager client = Client(null);
            var destination = new DestinationViewModel(configuration, dialogs, () => client);

            Assert.Equal(DestinationState.DestinationIsNotConnected, destination.State);
            Assert.Equal(DestinationImage.OnPremServerOffline, destination.Image);
            Assert.False(destination.ChangeToCurrentServerCommand.CanExecute(null));

            client = Client("http://parts:9780");
            destination.Refresh();
            Assert.Equal(DestinationState.DestinationIsDifferent, destination.State);

            destination.ChangeToCurrentServerCommand.Execute(null);
            Assert.Empty(dialogs.Shown);
            Assert.Equal("http://parts:9780", configuration.Destination.Address);
            Assert.Equal("Parts Server", configuration.Destination.Name);
            Assert.Equal("admin", configuration.Destination.UserName);
            Assert.True(configuration.Destination.IsPasswordEncrypted);
            Assert.Equal("secret", PasswordUtility.Decrypt(configuration.Destination.Password));
            Assert.Equal(DestinationState.Consistent, destination.State);
            Assert.Equal(DestinationImage.OnPremServerOnline, destination.Image);

            destination.HasDataLoadingError = true;
            Assert.Equal(DestinationState.DestinationHasDataLoadingError, destination.State);
            client = Client("http://parts:9780", allowed: false);
            destination.Refresh();
            Assert.Equal(DestinationState.DestinationIsNotAllowed, destination.State);
            client = Client("http://parts:9780", supported: false);
            destination.Refresh();
            Assert.Equal(DestinationState.DestinationIsNotSupported, destination.State);
        }

        [Fact]
        public void Destination_on_another_server_changes_only_when_confirmed_and_needs_a_sign_in()
        {
            var configuration = new ComponentSyncConfiguration { Destination = new ServerInfo { Address = "http://other", IsCloud = true } };
            var dialogs = new Dialogs();
            var destination = new DestinationViewModel(configuration, dialogs, () => Client("http://other"));
            Assert.Equal(DestinationState.DestinationNoToken, destination.State);
            Assert.Equal(DestinationImage.CloudWorkspaceError, destination.Image);

            destination = new DestinationViewModel(configuration, dialogs, () => Client("http://parts:9780"));
            destination.ChangeToCurrentServerCommand.Execute(null);
            Assert.Equal("http://other", configuration.Destination.Address);

            dialogs.Confirm = true;
            destination.ChangeToCurrentServerCommand.Execute(null);
            Assert.Equal(new[] { "change destination", "change destination" }, dialogs.Shown);
            Assert.Equal("http://parts:9780", configuration.Destination.Address);
            Assert.Equal(DestinationState.Consistent, destination.State);
        }

        [Fact]
        public void Schedule_with_several_tasks_is_cleared_when_confirmed_and_saved_with_the_accounts_password()
        {
            var service = new Schedule { Tasks = 2 };
            var dialogs = new Dialogs { Confirm = true };

            var scheduler = new SchedulerViewModel(service, dialogs);
            Assert.Equal(new[] { "remove schedules" }, dialogs.Shown);
            Assert.Equal(0, service.Tasks);
            Assert.False(scheduler.IsScheduled);

            scheduler.Trigger = SyncTaskTrigger.Weekly;
            scheduler.Interval = 2;
            scheduler.DaysOfWeek = SyncTaskDaysOfWeek.Monday | SyncTaskDaysOfWeek.Friday;
            scheduler.ExecutionType = SyncTaskExecutionType.RunIfUserLoggedOnAndNot;
            scheduler.SaveCommand.Execute(null);
            Assert.Null(service.Created);

            dialogs.Password = "pw";
            scheduler.SaveCommand.Execute(null);
            Assert.Equal(SyncTaskTrigger.Weekly, service.Created.Trigger);
            Assert.Equal((short)2, service.Created.Interval);
            Assert.Equal(SyncTaskDaysOfWeek.Monday | SyncTaskDaysOfWeek.Friday, service.Created.DaysOfExecution);
            Assert.Equal("pw", new System.Net.NetworkCredential(string.Empty, service.Created.AccountPassword).Password);
            Assert.True(scheduler.IsScheduled);

            scheduler.Interval = 0;
            scheduler.SaveCommand.Execute(null);
            Assert.NotNull(scheduler.ErrorText);
        }
    }
}
