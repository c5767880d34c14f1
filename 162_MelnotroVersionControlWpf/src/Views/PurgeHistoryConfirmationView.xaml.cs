/*
 * Purge confirmation view that loads its layout and makes the OK button the focused element of its
 * focus scope.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using System.Windows.Input;
using Melnotro.VersionControl.Contracts.Interfaces;

namespace Melnotro.VersionControl.Wpf.Views;

/// <summary>
/// Interaction logic for PurgeHistoryConfirmationView.xaml
/// </summary>
public partial class PurgeHistoryConfirmationView : UserControl, IPurgeHistoryConfirmationView
{
	public PurgeHistoryConfirmationView()
	{
		InitializeComponent();
		FocusManager.SetFocusedElement(this, OKButton);
	}
}
