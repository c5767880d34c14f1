/*
 * Code-behind for the simple SimModel preview view that only loads its XAML markup.
 */
using DevExpress.Mvvm.Native;

using System.Windows;


namespace Plugins.RevisionAspects.Previews.Wpf;


public partial class SimModelSimplePreview
{
	public SimModelSimplePreview()
	{
		InitializeComponent();
	}
}
