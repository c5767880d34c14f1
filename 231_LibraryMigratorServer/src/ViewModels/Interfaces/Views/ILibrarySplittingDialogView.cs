namespace LibraryMigrator.Server.ViewModels.Interfaces.Views;

/// <summary>
/// The library splitting dialog's view: a modal dialog over its view model.
/// </summary>
public interface ILibrarySplittingDialogView : IDialogView
{
}
