/*
 * Code-behind for the symbol wizard window that only loads its XAML; ViewLocator creates it and
 * sets the view model as DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using SCH;
using SchLibGenerationTool.Common;

namespace SchLibGenerationTool.WpfView
{
	/// <summary>
	/// Interaction logic for SymbolWizardWindow.xaml
	/// </summary>
	public partial class SymbolWizardWindow : Melnotro.Controls.Wpf.Window
	{
		public SymbolWizardWindow()
		{
			InitializeComponent();
		}
	}
}
