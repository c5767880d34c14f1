/*
 * Shows the wizard's confirmations and warnings in the host's message boxes under one caption.
 * Each question passes its most cautious answer as the default result: No for the two-button box
 * and Cancel for the three-button one.
 */
using System.Windows;
using MessageBox = Melnotro.Controls.Wpf.MessageBox;

namespace SchLibGenerationTool.Common
{
    /// <summary>The wizard's questions and warnings to the user, in the host's message boxes.</summary>
    public static class Dialogs
    {
        private const string Caption = "Symbol Wizard";

        public static MessageBoxResult ConfirmNoYes(string text) =>
            MessageBox.Show(text, Caption, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No);

        public static MessageBoxResult ConfirmNoYesCancel(string text) =>
            MessageBox.Show(text, Caption, MessageBoxButton.YesNoCancel, MessageBoxImage.Question, MessageBoxResult.Cancel);

        public static void ShowWarning(string text) =>
            MessageBox.Show(text, Caption, MessageBoxButton.OK, MessageBoxImage.Warning);
    }
}
