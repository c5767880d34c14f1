/*
 * Code-behind for the preview control; when its WinForms host unloads, the hosted child is
 * detached before the host is disposed.
 */
using Melnotro.Controls.Wpf;
using System.Windows;
using System.Windows.Controls;

namespace SchLibGenerationTool.WpfView
{
	/// <summary>
	/// Interaction logic for PreviewView.xaml
	/// </summary>
	public partial class PreviewView : UserControl
	{
		public PreviewView()
		{
			InitializeComponent();
		}

		private void WinFormsHost_Unloaded(object sender, RoutedEventArgs e)
		{
			var host = (WinFormsHost)sender;
			host.Child = null;
			host.Dispose();
		}
	}
}
