/*
 * Declares a modal view with show and close calls and a nullable dialog result.
 */
namespace LibraryMigrator.Server.ViewModels.Interfaces.Views;

public interface IDialogView : IBaseView
{
	bool? ShowDialog();
	void Close();
	bool? DialogResult { get; set; }
}
