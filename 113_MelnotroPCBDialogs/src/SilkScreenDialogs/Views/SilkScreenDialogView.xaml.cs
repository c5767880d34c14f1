/*
 * Code-behind for the silkscreen dialog window. It closes with a true result once the view model
 * reports that its changes were applied, and with a false result on cancel.
 */
using System;
using System.Windows;
using Melnotro.Controls.Wpf;
using Melnotro.PCB.Dialogs.SilkScreenDialogs.ViewModels;

namespace Melnotro.PCB.Dialogs.SilkscreenDialogs.Views
{
  public partial class SilkScreenDialogView : Melnotro.Controls.Wpf.Window
  {
    public SilkScreenDialogView(SilkScreenDialogViewModel viewModel)
    {
      // The DataContext is set before InitializeComponent, so XAML bindings find the view model
      // when they are first created.
      DataContext             = viewModel;
      viewModel.ApplyChangesExecuted += OnChangesApplied;
      InitializeComponent();
    }

    void OnChangesApplied(object sender, EventArgs e)
    {
      // The handler unsubscribes itself so that the view model, passed in by the caller, stops
      // referring to this window. Setting DialogResult closes the modal window and makes
      // ShowDialog return true.
      if (sender is SilkScreenDialogViewModel viewModel)
      {
        viewModel.ApplyChangesExecuted -= OnChangesApplied;
        DialogResult = true;
      }
    }

    void OnCancelClick(object sender, RoutedEventArgs e)
    {
      // Closes the modal window with a false result.
      DialogResult = false;
    }
  }
}
