/*
 * Provides the code-behind for the wizard window. The window centres itself on the screen under
 * the mouse and answers Escape with a false dialog result. On Finish it asks the MainViewModel in
 * DataContext to move on, and sets a true result only when Next completes.
 */
using System;
using System.Windows;
using System.Windows.Input;
using TaskingPinMapper.Model;
using TaskingPinMapper.Source_Code.Common;
using TaskingPinMapper.ViewModel;
using Window = Melnotro.Controls.Wpf.Window;
using MessageBox = Melnotro.Controls.Wpf.MessageBox;
using WindowExtensions = Melnotro.Controls.Wpf.WindowExtensions;

namespace TaskingPinMapper.Source_Code
{
    public partial class WizardWindow : Window
    {
        public WizardWindow()
        {
            InitializeComponent();
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                DialogResult = false;
            }
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);

            // Runs after the base call, once the window's source has been initialised.
            WindowExtensions.CenterWindowOnMouseScreen(this);
        }

        /// <summary>
        /// Null when DataContext is unset or is not a MainViewModel; in that case Finish does
        /// nothing.
        /// </summary>
        private MainViewModel ViewModel => this.DataContext as MainViewModel;

        private void OnFinishClick(object sender, RoutedEventArgs e)
        {
            if (ViewModel == null)
            {
                return;
            }
            try
            {
                ViewModel.Next();
                // Reached only if Next does not throw; on an exception the message is shown and
                // the result stays unset.
                DialogResult = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
