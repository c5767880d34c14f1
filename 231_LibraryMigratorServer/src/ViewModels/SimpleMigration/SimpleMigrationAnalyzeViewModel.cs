using Melnotro.Controls.Wpf;

using LibraryMigrator.Engine.Interfaces;
using LibraryMigrator.Engine;


namespace LibraryMigrator.Server.ViewModels.SimpleMigration
{
    /// <summary>
    /// View model for SimpleMigrationAnalyze.xaml
    /// </summary>
    public class SimpleMigrationAnalyzeViewModel : NotifyPropertyChangedBase
    {
        private string currentProgress;  

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="libraryMigratorService"></param>
        public SimpleMigrationAnalyzeViewModel(ILibraryMigratorService libraryMigratorService)
        {
            // Subscribe  to  the  Engine events.
            libraryMigratorService.ProcessProgressEvent += LibraryMigratorProcessHandler;
           }
 
        /// <summary>
        /// Event handler for ProcessProgressEvents
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="arg"></param>
        private void LibraryMigratorProcessHandler(object sender, ProgressEventArgs arg)
        {
            // Progress events may be raised from the engine's thread; the stage string is assigned
            // directly without marshalling.
            CurrentProgress = arg.Stage;
        }
    
        #region Bindable Properties
        /// <summary>
        /// Current stage of analysis (Loading Files, Processing Components).
        /// </summary>
        public string CurrentProgress
        {
            get => currentProgress;
            private set => Set(ref currentProgress, value);
        }
        #endregion
    }
}
