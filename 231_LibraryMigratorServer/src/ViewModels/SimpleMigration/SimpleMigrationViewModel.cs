/*
 * Drives the simple migration dialog through its stages. It opens on an analysis stage and, once
 * Prepare has added and processed the library, switches to the description stage, which enables
 * the Migrate and Advanced commands. Setup must run before Prepare, since Prepare reads the stored
 * library path and folder identifier. Migrate validates first and stops with the violations shown
 * if validation fails; otherwise it closes the dialog, runs the progress dialog, shows the report
 * and disposes the dependency container. Cancel stops library processing and closes; Advanced
 * closes and hands the library path to advanced mode.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using LibraryMigrator.Engine;
using LibraryMigrator.Engine.Interfaces;
using LibraryMigrator.Infrastructure.InversionOfControl;
using LibraryMigrator.Server.Services;
using LibraryMigrator.Server.Services.Interfaces;
using LibraryMigrator.Server.Utils;
using LibraryMigrator.Server.ViewModels.Interfaces.Views;
using LibraryMigrator.Server.Views;
using LibraryMigrator.Server.Views.SimpleMigration;
using Clipboard = System.Windows.Clipboard;

namespace LibraryMigrator.Server.ViewModels.SimpleMigration
{
    public class SimpleMigrationViewModel : NotifyPropertyChangedBase
    {
        #region Consts

        /// <summary>
        /// Initial dialog size; DialogWidth and DialogHeight start from these values.
        /// </summary>
        private const int DefaultsDialogHeight = 276;
        private const int DefaultsDialogWidth = 480;

        #endregion

        #region Private data members
        
        private readonly DependencyContainer container;
        private readonly ILibraryMigratorService migratorService;
        private readonly SimpleMigrationDescriptionViewModel descriptionViewModel;
        private readonly Func<IMigrationProgressDialogRunner> progressDialogRunnerFactory;
        
        private readonly IMessagePanelAdapter messagePanelAdapter;
        private readonly ITaskDialog taskDialog;
        private readonly IModuleCommandSender moduleCommandSender;
        private readonly IMigrationReportDialog reportDialog;

        private string libraryPath;
        private string folderGuid;
        /// <summary>
        /// Read through CloseReason once the dialog has closed.
        /// </summary>
        private CloseReason closeReason;
        /// <summary>
        /// The content currently shown; the can-execute checks of the commands test its type.
        /// </summary>
        private NotifyPropertyChangedBase currentStageViewModel;
        private double dialogWidth = DefaultsDialogWidth;
        private double dialogHeight = DefaultsDialogHeight;
        private string libraryName;
        
        #endregion
        public AsyncCommand<ISimpleMigrationView> MigrateCommand { get; private set; }
        public ICommand CancelCommand { get; private set; }
        public RelayCommand<ISimpleMigrationView> AdvancedCommand { get; private set; }
        public double DialogWidth
        {
            get { return dialogWidth; }
            set { Set(ref dialogWidth, value); }
        }

        public double DialogHeight
        {
            get { return dialogHeight; }
            set { Set(ref dialogHeight, value); }
        }

        public NotifyPropertyChangedBase CurrentStageViewModel
        {
            get { return currentStageViewModel; }
            set { Set(ref currentStageViewModel, value); }
        }
        
        public string LibraryName
        {
            get => libraryName;
            set => Set(ref libraryName, value);
        }

        #region C'tors

        /// <summary>
        /// Default constructor used at design time
        /// </summary>
        public SimpleMigrationViewModel()
        {
            // Only the stage is set here; the services and commands stay null in this instance.
            CurrentStageViewModel = new SimpleMigrationDescriptionViewModel();
        }

        public SimpleMigrationViewModel(
            DependencyContainer container,
            ILibraryMigratorService libMigratorService,
            IMigrationReportDialog reportDialog,
            SimpleMigrationDescriptionViewModel descriptionViewModel,
            Func<IMigrationProgressDialogRunner> progressDialogRunnerFactory,
            IMessagePanelAdapter messagePanelAdapter,
            ITaskDialog taskDialog,
            IModuleCommandSender moduleCommandSender)
        {
            this.container = container;
            migratorService = libMigratorService;
            this.reportDialog = reportDialog;
            this.descriptionViewModel = descriptionViewModel;
            this.progressDialogRunnerFactory = progressDialogRunnerFactory;
            this.messagePanelAdapter = messagePanelAdapter;
            this.taskDialog = taskDialog;
            this.moduleCommandSender = moduleCommandSender;

            // Every path except MigrateCommandExecute leaves this value in place.
            closeReason = CloseReason.Cancel;

            // The analysis stage stays current until Prepare finishes, which keeps Migrate and
            // Advanced disabled in the meantime.
            CurrentStageViewModel = new SimpleMigrationAnalyzeViewModel(libMigratorService);

            InitializeCommands();
        }
        #endregion


        #region Public and IOC members

        /// <summary>
        /// The folder identifier is stored as given; only the path is checked.
        /// </summary>
        public void Setup(string libraryPath, string folderGuid)
        {
            if (string.IsNullOrEmpty(libraryPath))
            {
                throw new ArgumentException("Library path cannot be empty");
            }

            this.libraryPath = libraryPath;
            this.folderGuid = folderGuid;
            // For example, a path "Libs/Parts.lib" shows as "Parts.lib".
            LibraryName = Path.GetFileName(libraryPath);
        }

        /// <summary>
        /// Being async void, this cannot be awaited by callers; the description stage is shown
        /// whether processing succeeds or fails.
        /// </summary>
        public async void Prepare()
        {
            // The service is initialized for the folder before the library is added.
            await migratorService.InitializeLibraryMigratorAsync(folderGuid);

            var isSuccess = false;
            var librarylist = migratorService.AddLibrary(libraryPath);
            // A null list skips processing and cleanup, but the description still loads.
            if (librarylist != null)
            {
                try
                {
                    isSuccess = await migratorService.ProcessLibrariesAsync(librarylist);
                }
                catch (Exception)
                {
                    // A failed processing leaves isSuccess false, so the library is removed below.
                    isSuccess = false;
                }
                finally
                {
                    //if it was the first library which was added, we need to remove it if we failed
                    if (!isSuccess)
                    {
                        foreach (var serverLibrary in librarylist)
                        {
                            migratorService.RemoveLibrary(serverLibrary);
                        }
                    }
                }
            }

            // Runs in both outcomes, so the dialog leaves the analysis stage even after a failure.
            ShowMigrationDescription();
        }

        public CloseReason CloseReason => closeReason;

        #endregion
        
        #region Private implementation

        private void ShowMigrationDescription()
        {
            // Data is loaded before the stage becomes current, so the description is complete when
            // it is shown.
            descriptionViewModel.LoadData(migratorService);
            CurrentStageViewModel = descriptionViewModel;
            // Both can-execute checks depend on the current stage and on the loaded libraries, so
            // they are re-queried here; without this the buttons could stay disabled.
            MigrateCommand.RaiseCanExecuteChanged();
            AdvancedCommand.RaiseCanExecuteChanged();
        }
        
        private void InitializeCommands()
        {
            AdvancedCommand = new RelayCommand<ISimpleMigrationView>(AdvancedCommandExecute, AdvancedCommandCanExecute);
            MigrateCommand =
                new AsyncCommand<ISimpleMigrationView>(MigrateCommandExecute, MigrateCommandCanExecute, false, false);
            // Cancel can run at any stage, including during analysis.
            CancelCommand = new RelayCommand<ISimpleMigrationView>(CancelCommandExecute, x => true, false);
        }

        #region 'Advanced' command members

        private bool AdvancedCommandCanExecute(ISimpleMigrationView view)
        {
            // Disabled while the analysis stage is showing.
            return !(CurrentStageViewModel is SimpleMigrationAnalyzeViewModel);
        }

        private void AdvancedCommandExecute(ISimpleMigrationView view)
        {
            view.Close();
            // The request carries the library path and the advanced mode as '|'-separated
            // key=value pairs.
            moduleCommandSender.Send("LibraryMigrator:MigrateLibraryList", $"LibraryPath={libraryPath}|Mode=Advanced");
        }

        #endregion

        #region 'Migrate' command members

        private bool MigrateCommandCanExecute(object obj)
        {
            // Needs both the description stage and at least one top-level item in its tree.
            return !(CurrentStageViewModel is SimpleMigrationAnalyzeViewModel) && descriptionViewModel.HasLoadedLibraries;
        }

        private async Task MigrateCommandExecute(ISimpleMigrationView view)
        {
            // When validation fails, the message panel is cleared and refilled with the
            // violations, a summary dialog is shown, and the dialog stays open.
            if (!migratorService.Validate())
            {
                messagePanelAdapter.Clear();
                var validationErrors = MigratorUtils.GetViolations(migratorService);
                messagePanelAdapter.ShowMessages(validationErrors);
                var message = MigratorUtils.BuildValidationSummaryText(validationErrors);
                taskDialog.Show(message, "Unable to continue import operation", new[] { "Cancel\nFix violations and try to import later" }, DXP.TaskDialogIcon.Stop);
                return;
            }

            // Set before closing, so CloseReason already reads Migration once the view has closed.
            closeReason = CloseReason.Migration;
            view.Close();
            await Migrate();
        }

        private async Task Migrate()
        {
            // A fresh progress runner is created from the factory for each migration.
            var result = await progressDialogRunnerFactory().RunAsync(migratorService);
            reportDialog.Show(result, migratorService.Report);
            // The container is disposed only after reportDialog.Show has returned.
            container.Dispose();
        }

        #endregion

        #region 'Cancel' command member

        private void CancelCommandExecute(ISimpleMigrationView view)
        {
            // Processing is asked to stop before the view closes.
            migratorService.CancelProcessLibraries();
            view.Close();
        }

        #endregion
        #endregion
    }
}
