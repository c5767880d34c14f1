/*
 * Code-behind for a WPF user control whose layout and bindings live in its XAML markup.
 */
using System.Windows.Controls;

namespace Melnotro.Common.Dialogs.PrintPreviewDialog.Views
{
	/// <summary>
	/// Interaction logic for PrinterAndPresetsSettingsView.xaml
	/// </summary>
	public partial class PrinterAndPresetsSettingsView : UserControl
	{
		public PrinterAndPresetsSettingsView()
		{
			// Loads the XAML-defined content; without this call the control renders empty.
			InitializeComponent();
		}
	}
}
