using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using Melnotro.Controls.Wpf.Extensions;
using Melnotro.DesignReuse.UI.ViewModels;

namespace Melnotro.DesignReuse.UI.Views
{
    /// <summary>
    /// Interaction logic for MainPanelView.xaml
    /// </summary>
    public partial class MainPanelView : UserControl
    {
        #region Fields

        private static string helpServerName = "DesignReuse.Dlg.DesignReusePanel";

        #endregion

        #region Properties

        public MainPanelViewModel ViewModel => DataContext as MainPanelViewModel;
        public UserControl View => this;

        #endregion

        #region Constructor

        public MainPanelView(MainPanelViewModel viewModel)
        {
            InitializeComponent();

            // Applied before the DataContext is set, so the help decorator is attached regardless
            // of view model state.
            new HelpWindowDecorator(helpServerName, null, null).ApplyTo(this);
            
            DataContext = viewModel;

            Loaded += MainPanel_Loaded;
        }

        #endregion

        #region Event Handlers

        private void MainPanel_Loaded(object sender, System.EventArgs e)
        {
            // Unsubscribed first so that reloading the control, such as on re-docking, neither
            // reinitializes nor adds a second window hook.
            Loaded -= MainPanel_Loaded;

            // This view model's Initialize is idempotent, so a repeated call only re-enters its
            // guard.
            ViewModel.Initialize();

            (PresentationSource.FromVisual(this) as HwndSource)?.AddHook(WndProc);
        }

        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // Show help document when the 'F1'-button was pressed
            // Note: a preview key down hook is not possible here,
            // because (most) of the time the focus is not within the panel
            if (msg == 83 // WM_HELP 
                && ApplicationCommands.Help.CanExecute(null, this))
            {
                // All 'WM_HELP' events need to be consumed 
                handled = true;
            
                // Schedule the 'F1' event, so that the
                // frame where the focus is positioned 
                // can show its own help document
                ApplicationCommands.Help.Execute(null, this);
            }

            // Returns the hwnd argument rather than IntPtr.Zero.
            return hwnd;
        }
        #endregion
    }
}
