/*
 * Code-behind for ThreeDLayerView that loads its XAML and passes each preview mouse-wheel event it
 * handles, with sender and arguments, to ViewHelper.ScrollListViewHost.
 */
using System.Windows.Input;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;
using Melnotro.Controls.Wpf;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Views;

/// <summary>
/// Interaction logic for ThreeDLayerView.xaml
/// </summary>
public partial class ThreeDLayerView
{
	public ThreeDLayerView()
	{
		InitializeComponent();
	}

	private void OnLayersPreviewMouseWheel(object sender, MouseWheelEventArgs e)
	{
		ViewHelper.ScrollListViewHost(sender, e);
	}
}
