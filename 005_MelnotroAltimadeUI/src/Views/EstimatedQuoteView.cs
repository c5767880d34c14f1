/*
 * Code-behind for the estimated quote view. It reports its width to the view model and focuses the
 * board count box on first load. It repositions both charts when the breakdown items change, and
 * lets only digits be typed into the board count box.
 */
using Melnotro.Altimade.UI.Infrastructure.Extensions;
using Melnotro.Altimade.UI.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Text.RegularExpressions;

namespace Melnotro.Altimade.UI.Views
{
    /// <summary>
    /// Логика взаимодействия для EstimatedQuoteView.xaml
    /// </summary>
    public partial class EstimatedQuoteView : UserControl
    {
        public EstimatedQuoteView()
        {
            InitializeComponent();
            Loaded += OnLoaded;
            SizeChanged += OnSizeChanged;
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (DataContext != null)
            {
                EstimatedQuoteViewModel viewModel = this.DataContext as EstimatedQuoteViewModel;

                viewModel?.NotifySizeChanged(ActualWidth);
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Unsubscribing means the focus step and the event subscription below happen once,
            // even if the control is loaded again.
            Loaded -= OnLoaded;

            Keyboard.Focus(BoardCountTxt);
            FocusManager.SetFocusedElement(this, BoardCountTxt);

            if (DataContext != null)
            {
                EstimatedQuoteViewModel viewModel = this.DataContext as EstimatedQuoteViewModel;

                if (viewModel != null)
                {
                    viewModel.NotifySizeChanged(ActualWidth);

                    // Subscribed only if the data context is already an EstimatedQuoteViewModel at
                    // first load.
                    viewModel.BreakdownItemsChanged += OnBreakdownItemsChanged;
                }
            }
        }

        private void OnBreakdownItemsChanged(object sender, EventArgs e)
        {
            this.SmallChartControl?.RunReposition();
            this.ChartControl?.RunReposition();
        }

        private void OnPreviewBoardCountTextInput(object sender, TextCompositionEventArgs e)
        {
            // Marking the event handled drops the typed text, so "7" passes and "a" is dropped;
            // because IsMatch is not anchored, any text that contains a digit passes.
            e.Handled = !IsTextAllowed(e.Text, @"[0-9]");
        }

        private bool IsTextAllowed(string text, string allowedRegex)
        {
            try
            {
                Regex regex = new Regex(allowedRegex);

                return regex.IsMatch(text);
            }
            catch (Exception)
            {
                // An invalid pattern makes the text count as not allowed.
                return false;
            }
        }
    }
}
