using Melnotro.Dxp.Classes.Wpf;
using Melnotro.VersionControl.Contracts.Interfaces;
using System;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Melnotro.VersionControl.Wpf.Views;

/// <summary>
/// Interaction logic for StorageManagerView.xaml
/// </summary>
public partial class StorageManagerView : UserControl, IVisibilityDependentPanel
{
	/// <summary>
	/// Gets the visibility handler managed by the panel.
	/// </summary>
	/// <value>This Property returns panel's visibility handler.</value>
	public IVisibilityHandler VisibilityHandler { get; private set; }

	/// <summary>
	/// Initializes a new instance of StorageManagerView class.
	/// </summary>
	public StorageManagerView()
	{
		InitializeComponent();
		// Starts hidden, so no refresh runs until the panel first becomes visible.
		VisibilityHandler = new NotificationPanelVisibilityHandler(UpdateControls);
	}

	private void UpdateControls()
	{
		if (DataContext is IRefreshingViewModel refreshable)
		{
			// IsLoading is set at once, while the refresh is queued at Loaded priority so the
			// loading state can render first.
			refreshable.IsLoading = true;

			var action = new Action(() =>
			{
				try
				{
					refreshable.Refresh(false);
				}
				finally
				{
					// Clears the loading flag even when Refresh throws, so the panel does not stay
					// in a loading state.
					refreshable.IsLoading = false;
				}
			});
			Dispatcher.BeginInvoke(action, DispatcherPriority.Loaded);
		}
	}

}
