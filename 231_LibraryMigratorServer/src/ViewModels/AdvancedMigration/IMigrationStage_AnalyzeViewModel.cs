/*
 * Declares an analysis stage that analyses given library paths asynchronously and exposes a
 * command for cancelling.
 */
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;

namespace LibraryMigrator.Server.ViewModels.AdvancedMigration;

public interface IMigrationStage_AnalyzeViewModel : INotifyPropertyChanged
{
	Task Analyze(string[] libraryPathes);
	ICommand CancelCommand { get; }
}
