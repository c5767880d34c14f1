/*
 * Shows an error message with a details pane that a toggle button opens and closes, switching the
 * button label between the two constant texts. When the client reports test mode, the window
 * prints the message and details to the console as soon as it loads, then ends the process with
 * exit code 1.
 */
using System;
using System.Runtime.InteropServices;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Resources;
using DXP;

namespace ActiveRoute;

public partial class ErrorMessageWindow {
  private const string HideDetailsContent = "Hide Details";
  private const string ShowDetailsContent = "Show Details";

  public ErrorMessageWindow(string message, string details) {
    InitializeComponent();
    ErrorMessageTextBox.Text = message;
    DetailsTextBox.Text = details;
    ShowDetailsTextBlock.Content = ShowDetailsContent;
    IconContainer.Fill =
      (System.Windows.Media.Brush)System.Windows.Application.Current?.TryFindResource(ResourceKeys.ImageMessageWarning)!;
    Loaded += OnLoaded;
  }

  private void OnLoaded(object sender, System.Windows.RoutedEventArgs e) {
    // This runs on Loaded rather than in the constructor, so both text boxes already hold the text
    // being printed.
    if (GlobalVars.Client.InTestMode() && Console.Out != null) {
      Console.Out.WriteLine(ErrorMessageTextBox.Text + ". " + DetailsTextBox.Text);
      Console.Out.Flush();
      Environment.Exit(1);
    }
  }

  private void CloseButton_OnClick(object sender, System.Windows.RoutedEventArgs e) {
    Close();
  }

  private void ShowDetailsTextBlock_OnChecked(object sender, System.Windows.RoutedEventArgs e) {
    ShowDetailsTextBlock.Content = HideDetailsContent;
    DetailsTextBox.Visibility = System.Windows.Visibility.Visible;
  }

  private void ShowDetailsTextBlock_OnUnchecked(object sender, System.Windows.RoutedEventArgs e) {
    ShowDetailsTextBlock.Content = ShowDetailsContent;
    DetailsTextBox.Visibility = System.Windows.Visibility.Collapsed;
  }
}
