/*
 * Code-behind for a dialog view derived from DIView; its constructor only loads the XAML-defined
 * content through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using Melnotro.Controls.Wpf;
using Melnotro.Infrastructure.Wpf;
using Melnotro.Infrastructure.Wpf.Views;

namespace Melnotro.LayerStackManager.UI.Views
{
	/// <summary>
	/// Interaction logic for DocumentEditorDialogView.xaml
	/// </summary>
	public partial class DocumentEditorDialogView : DIView
	{
		public DocumentEditorDialogView()
		{
			InitializeComponent();
		}
	}
}
