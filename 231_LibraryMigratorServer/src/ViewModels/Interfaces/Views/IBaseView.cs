/*
 * Declares the data context every view exposes for binding.
 */
namespace LibraryMigrator.Server.ViewModels.Interfaces.Views;

public interface IBaseView
{
	object DataContext { get; set; }
}
