/*
 * Checking a parameters link button opens the popup keyed "EditExtendNetParametersPopup" anchored
 * on that button, and unchecking it removes the popup again through PopupHelper.
 */
using System.Windows;
using PDNAnalyzer.UI.Helpers;

namespace PDNAnalyzer.UI.View;

public partial class ExtensionsManagerView
{
	public ExtensionsManagerView()
	{
		InitializeComponent();
	}

	private void ParametersLinkButton_OnChecked(object sender, RoutedEventArgs e)
	{
		if (sender is FrameworkElement button)
		{
			PopupHelper.AddAndShowPopup(button, "EditExtendNetParametersPopup");
		}
	}

	private void ParametersLinkButton_OnUnchecked(object sender, RoutedEventArgs e)
	{
		if (sender is FrameworkElement button)
		{
			PopupHelper.RemovePopup(button);
		}
	}
}
