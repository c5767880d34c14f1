/*
 * Hosts the library dialog window. The given view model becomes both the Model field and the data
 * context, and the window closes itself whenever that model raises RequestClose.
 */
using System.Windows;
using Melnotro.WSM.Dialogs.LibraryDialog.ViewModels;
using Melnotro.WSM.Dialogs.LibraryDialog.Interfaces;

namespace Melnotro.WSM.Dialogs.LibraryDialog.Views
{
	using Melnotro.Controls.Wpf;

	/// <summary>
	/// Interaction logic for LibraryDialogView.xaml
	/// </summary>
	public partial class LibraryDialogView : ExternallyOwnedWindow
	{
		public readonly ILibraryDialogViewModel Model;

		public LibraryDialogView(LibraryDialogViewModel model)
		{
			Model = model;
			DataContext = model;

			InitializeComponent();

			model.RequestClose += delegate { this.Close(); };
		}
	}
}
