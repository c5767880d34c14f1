/*
 * Holds a migration dialog's progress state (counts, status texts, elapsed time and a canceling
 * flag) as properties written through the base class's Set. Init starts a repeating one-second
 * timer whose ticks are posted to the synchronization context captured at construction, so
 * ElapsedTime changes on that context's thread. Cancel asks the user to confirm through the task
 * dialog and, on Yes, marks the model as canceling, refreshes the command and raises Canceled for
 * whoever runs the migration. Dispose stops and releases the timer if Init created one.
 */
using Melnotro;
using Melnotro.Controls.Wpf;
using JetBrains.Annotations;
using LibraryMigrator.Server.Services.Interfaces;
using LibraryMigrator.Server.ViewModels.Interfaces.Views;
using System;
using System.Threading;
using System.Timers;
using Timer = System.Timers.Timer;

namespace LibraryMigrator.Server.ViewModels
{
    public class MigrationProgressViewModel : NotifyPropertyChangedBase, IDisposable
    {
        private readonly SynchronizationContext syncContext;
        private readonly ITaskDialog taskDialog;
        private Timer elapsedTimer;
        private int processedItems;
        private int totalItems;
        private string entityStatus;
        private string overallStatus = "Preparing...";
        private TimeSpan elapsedTime;
        private bool isCanceling;

        public MigrationProgressViewModel(
            [NotNull] ITaskDialog taskDialog
        )
        {
            // Must be constructed on a thread with a synchronization context (normally the UI
            // thread), because every timer tick posts through this captured value.
            this.syncContext = SynchronizationContext.Current;
            this.taskDialog = taskDialog ?? throw new ArgumentNullException(nameof(taskDialog));

            // CanCancel turns false once IsCanceling is set, so a confirmed cancel cannot be
            // requested twice.
            CancelCommand = new SimpleCommand(Cancel, CanCancel, executeOnce: false);
        }

        internal IDialogView View { get; set; }

        public event EventHandler<EventArgs> Canceled;

        public virtual int ProcessedItems
        {
            get => processedItems;
            set => Set(ref processedItems, value);
        }

        public int TotalItems
        {
            get => totalItems;
            set => Set(ref totalItems, value);
        }

        public virtual string EntityStatus
        {
            get => entityStatus;
            set => Set(ref entityStatus, value);
        }

        public virtual string OverallStatus
        {
            get => overallStatus;
            set => Set(ref overallStatus, value);
        }

        public TimeSpan ElapsedTime
        {
            get => elapsedTime;
            set => Set(ref elapsedTime, value);
        }

        public bool IsCanceling
        {
            get => isCanceling;
            set => Set(ref isCanceling, value);
        }

        public SimpleCommand CancelCommand { get; }

        private void Cancel()
        {
            var result = taskDialog.Show(
                title: "Stopping...",
                instruction: "Do you want to terminate import process?",
                optionList: new string[] { "Yes", "No" },
                icon: DXP.TaskDialogIcon.Confirmation
            );

            // Any answer other than Yes leaves the state untouched and the migration keeps
            // running.
            if (result != DXP.TaskDialogResult.Yes)
                return;

            OverallStatus = "Canceling...";
            IsCanceling = true;
            // CanCancel depends on IsCanceling, so the command is told to re-query it right after
            // the flag changes.
            CancelCommand.RaiseCanExecuteChanged();
            Canceled?.Invoke(this, EventArgs.Empty);
        }

        private bool CanCancel() => !IsCanceling;

        public void Init()
        {
            elapsedTimer = new Timer
            {
                AutoReset = true,
                Interval = 1000,
            };

            elapsedTimer.Elapsed += ElapsedTimer_Elapsed;
            elapsedTimer.Start();
        }

        private void ElapsedTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so the increment is
            // posted back to the captured context. Each tick adds exactly one second: after 90
            // ticks ElapsedTime reads 00:01:30.
            syncContext.Post(d =>
            {
                ElapsedTime += TimeSpan.FromSeconds(1);
            }, null);
        }

        #region IDisposable

        public void Dispose()
        {
            // Dispose before Init has nothing to stop.
            if (elapsedTimer == null)
                return;

            elapsedTimer.Stop();
            elapsedTimer.Dispose();
        }

        #endregion IDisposable
    }
}
