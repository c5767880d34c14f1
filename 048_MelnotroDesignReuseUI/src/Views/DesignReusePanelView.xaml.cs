/*
 * WPF design reuse panel that wraps itself in a WinForms ElementHost, exposed as HostControl for a
 * WinForms form to embed. The constructor builds the host, attaches context help under a fixed
 * help name and binds the view model. On the first Loaded event it unsubscribes, initializes the
 * view model and hooks its window procedure. From then on, a WM_HELP message runs the Help command
 * when that command can execute and is marked handled.
 */
using Melnotro.Controls.Wpf.Extensions;
using Melnotro.DesignReuse.UI.Interfaces;
using Melnotro.DesignReuse.UI.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.Windows.Input;
using System.Windows.Interop;

namespace Melnotro.DesignReuse.UI.Views
{
    /// <summary>
    /// Interaction logic for DesignReusePanelView.xaml
    /// </summary>
    public partial class DesignReusePanelView : UserControl, IWinFormsHosted
    {
        private static string helpServerName = "DesignReuse.Dlg.DesignReusePanel";

        public DesignReusePanelViewModel ViewModel { get; }
        public DesignReusePanelView(DesignReusePanelViewModel viewModel)
        {
            InitializeComponent();
            InitializeWinFormsHost();
            HelpWindowDecorator decorator = new (helpServerName);
            decorator.ApplyTo(this);

            ViewModel = viewModel;

            DataContext = ViewModel;
        }

        public ElementHost HostControl { get; private set; }

        private void InitializeWinFormsHost()
        {
            // The host takes this control as its Child and fills its WinForms parent, so the form
            // decides the panel's size.
            HostControl = new ElementHost()
            {
                Dock = System.Windows.Forms.DockStyle.Fill,
                Name = "designReusePanelHost",
                Child = this
            };

            Loaded += DesignReusePanelView_Loaded;
        }

        private void DesignReusePanelView_Loaded(object sender, EventArgs e)
        {
            // Unsubscribing first means a later Loaded, for example after re-parenting, neither
            // initializes the view model again nor adds a second hook.
            Loaded -= DesignReusePanelView_Loaded;
            ViewModel.Initialize();

            // Do not use ComponentDispatcher.ThreadPreprocessMessage since it works for all 
            // top level WPF windows, and it eats F1 (and all other) events,
            // even if the focused window is not the main window.

            if (PresentationSource.FromVisual(this) is HwndSource source)
            {
                source.AddHook(WndProc);
            }
        }

        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == 0x0053 && ApplicationCommands.Help.CanExecute(null, this)) //WM_HELP = 0x0053
            {
                // Marking the message handled stops it from being processed further once Help has
                // been run here.
                handled = true;
                ApplicationCommands.Help.Execute(null, this);
            }

            return hwnd;
        }

    }

}
