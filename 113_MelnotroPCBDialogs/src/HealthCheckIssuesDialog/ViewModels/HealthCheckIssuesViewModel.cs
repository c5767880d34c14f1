/*
 * View model for the health-check issues dialog that copies every value from the repository once
 * and exposes it as bindable properties. It wraps the three repository actions in lazily created
 * commands. Each command first raises an event the view listens to and then calls the repository.
 * The main command raises MainCommandExecuted, while both the additional and the open-health-check
 * commands raise AdditionalCommandExecuted.
 */
using System;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.PCB.Dialogs.HealthCheckIssuesDialog.Models;
using Melnotro.PCB.Dialogs.HealthCheckIssuesDialog.Repositories;

namespace Melnotro.PCB.Dialogs.HealthCheckIssuesDialog.ViewModels
{
    public class HealthCheckIssuesViewModel : NotifyPropertyChangedBase
    {
        readonly IHealthCheckIssuesRepository repository;

        public HealthCheckIssuesViewModel(IHealthCheckIssuesRepository repository)
        {
            this.repository = repository;
            Initialize();
        }

        /// <summary>
        /// Fields are assigned directly rather than through the setters, so no change notifications
        /// fire. The values are a snapshot and are not refreshed from the repository afterwards.
        /// </summary>
        void Initialize()
        {
            items = new ObservableCollectionEx<HealthCheckIssueCategoryModel>();
            items.AddRange(repository.GetIssues());
            issuesDescription = repository.GetIssuesDescription();
            issuesNote = repository.GetIssuesNote();
            mainCommandName = repository.GetMainCommandName();
            additionalCommandName = repository.GetAdditionalCommandName();
            isAdditionalCommandAvailable = repository.GetIsAdditionalCommandAvailable();
        }

        ObservableCollectionEx<HealthCheckIssueCategoryModel> items;
        public ObservableCollectionEx<HealthCheckIssueCategoryModel> Items
        {
            get => items;
            // Replacing the collection raises no PropertyChanged, so a binding keeps showing the
            // old instance; change the existing collection instead.
            set => items = value;
        }

        string issuesDescription;
        public string IssuesDescription
        {
            get => issuesDescription;
            set => Set(ref issuesDescription, value);
        }

        string issuesNote;
        public string IssuesNote
        {
            get => issuesNote;
            set
            {
                Set(ref issuesNote, value);
                // HasIssuesNotes is derived from IssuesNote, so its change is announced together
                // with it; a null or empty note makes it false.
                OnPropertyChanged(nameof(HasIssuesNotes));
            }
        }

        public bool HasIssuesNotes => !string.IsNullOrEmpty(IssuesNote);

        string mainCommandName;
        public string MainCommandName
        {
            get => mainCommandName;
            set => Set(ref mainCommandName, value);
        }

        bool isAdditionalCommandAvailable;
        public bool IsAdditionalCommandAvailable
        {
            get => isAdditionalCommandAvailable;
            set => Set(ref isAdditionalCommandAvailable, value);
        }

        string additionalCommandName;
        public string AdditionalCommandName
        {
            get => additionalCommandName;
            set => Set(ref additionalCommandName, value);
        }

        ICommand mainCommand;
        /// <summary>
        /// The command is created on first access and cached, so every read returns the same
        /// instance.
        /// </summary>
        public ICommand MainCommand => mainCommand ?? (mainCommand = new SimpleCommand(RunMainCommand));

        ICommand additionalCommand;
        public ICommand AdditionalCommand => additionalCommand ?? (additionalCommand = new SimpleCommand(RunAdditionalCommand));

        ICommand openHealthCheckCommand;
        public ICommand OpenHealthCheckCommand => openHealthCheckCommand ?? (openHealthCheckCommand = new SimpleCommand(RunOpenHealthCheckCommand));

        void RunMainCommand()
        {
            // The event is raised before the repository call, so the view's handler runs, and the
            // dialog sets its result, before the command's work is done.
            OnMainCommandExecuted();
            repository.RunMainCommand();
        }

        void RunAdditionalCommand()
        {
            OnAdditionalCommandExecuted();
            repository.RunAdditionalCommand();
        }

        void RunOpenHealthCheckCommand()
        {
            // Raises the same event as the additional command, so the view closes the dialog
            // without a true result before the health-check panel is opened.
            OnAdditionalCommandExecuted();
            repository.RunOpenHealthCheckCommand();
        }

        public event EventHandler MainCommandExecuted;
        protected virtual void OnMainCommandExecuted()
        {
            MainCommandExecuted?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler AdditionalCommandExecuted;
        protected virtual void OnAdditionalCommandExecuted()
        {
            AdditionalCommandExecuted?.Invoke(this, EventArgs.Empty);
        }
    }
}
