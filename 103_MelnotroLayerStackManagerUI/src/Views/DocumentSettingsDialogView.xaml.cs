using Melnotro.Data.Dimensional;
using Melnotro.Data.Dimensional.Wpf;
using Melnotro.ExtensibleLibraries.Wpf;
using Melnotro.ExtensibleLibraries.Wpf.Commands;
using Melnotro.ExtensibleLibraries.Wpf.Views;
using Melnotro.Infrastructure.UndoRedo;
using Melnotro.Infrastructure.Wpf;
using Melnotro.Infrastructure.Wpf.Commands;
using Melnotro.Infrastructure.Wpf.Dialogs;
using Melnotro.Infrastructure.Wpf.Extensions;
using Melnotro.Infrastructure.Wpf.Windows;
using Melnotro.LayerStackManager.Abstractions;
using Melnotro.LayerStackManager.UI.Properties;
using Melnotro.LayerStackManager.UI.ViewModels;
using System.Linq;
using System.Transactions;
using System.Windows;
using System.Windows.Input;

namespace Melnotro.LayerStackManager.UI.Views
{
	/// <summary>
	/// Interaction logic for DocumentSettingsDialogView.xaml
	/// </summary>
	public partial class DocumentSettingsDialogView : DIView
	{
		public DocumentSettingsDialogView()
		{
			InitializeComponent();
		}

		private void OnCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			if (e.Command == DialogCommands.Ok)
			{
				e.CanExecute = false;
				// Ok stays disabled unless at least one nested tab view reports it can commit; the
				// loop stops at the first view that can.
				if (UIService.ExceptionBarrier(() =>
				{
					foreach (var view in Tabs.FindVisualChildren<IView>())
					{
						e.CanExecute |= DialogCommands.Ok.CanExecute(null, view);
						if (e.CanExecute)
						{
							return;
						}
					}
				}) != null)
				{
					// A non-null result from the barrier means an exception was caught, so Ok is
					// disabled rather than left partly evaluated.
					e.CanExecute = false;
				}
				e.Handled = true;
			}
		}

		private void OnCommandExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			if (e.Command == DialogCommands.Ok)
			{
				// Group undo operations so they'll be undone in one shot. 
				// VM operations are associated with certain undo triggers from their nested views, 
				// which don’t necessarily know anything about each other, so this grouping is needed.
				if (UIService.ExceptionBarrier(() =>
				{
					using (IUndoScope scope = UndoRecorder.BeginScope("Modify settings"))
					{
						// The inner scope keeps the nested views from opening undo transactions of
						// their own, which would split the group.
						using (SuppressUndoTransactionScope suppressUndoScope = new())
						{
							foreach (var view in Tabs.FindVisualChildren<IView>())
							{
								DialogCommands.Ok.Execute(null, view);
							}

							suppressUndoScope.Complete();
						}

						scope.Complete();
					}
				}) != null)
				{
					// Marking the event handled when the barrier caught an exception stops the Ok
					// from going on to close the dialog.
					e.Handled = true;
				}
			}
		}

		private void OnWindowClosing(object sender, RoutedEventArgs e)
		{
			UIService.ExceptionBarrier(() =>
			{
				bool canExecute = false;
				// Every view is checked, with no early exit, to learn whether any tab has pending
				// changes.
				foreach (var view in Tabs.FindVisualChildren<IView>())
				{
					canExecute |= DialogCommands.Ok.CanExecute(null, view);
				}

				// The prompt appears only when there are pending changes; otherwise closing goes
				// ahead as if No had been chosen.
				DialogResult result = canExecute ?
					UIService.DialogService.ShowConfirmation(Properties.Resources.Confirmation_SettingsApplyChangesOnDialogClosing,
					DialogButtons.YesNoCancel, DialogButton.Yes) : DialogResult.No;
				switch (result)
				{
					case DialogResult.Yes: // Accept
						// Group undo operations so they'll be undone in one shot. 
						// VM operations are associated with certain undo triggers from their nested views, 
						// which don’t necessarily know anything about each other, so this grouping is needed.
						using (TransactionScope scope = new())
						{
							foreach (var view in Tabs.FindVisualChildren<IView>())
							{
								DialogCommands.Ok.Execute(null, view);
							}

							scope.Complete();
						}
						break;
					// Cancel keeps the window open; the cast is guarded because only
					// WindowClosingEventArgs carries a Cancel flag.
					case DialogResult.Cancel: // Cancel
						WindowClosingEventArgs closeArgs = e as WindowClosingEventArgs;
						if (closeArgs != null)
						{
							closeArgs.Cancel = true;
						}
						e.Handled = true;
						break;
				}
			});
		}
	}
}
