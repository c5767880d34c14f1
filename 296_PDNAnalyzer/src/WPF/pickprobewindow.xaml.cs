/*
 * Code-behind for a pick-probe window that opens centered on screen and passes its move and close
 * events to the PickProbeWindowViewModel held in its DataContext. When it loses activation it sets
 * itself topmost, so it stays above other windows.
 */
using Melnotro.Controls.Wpf;
using PDNAnalyzer.WPF.ViewModel;
using PDNAnalyzer.WPF.ViewTools;
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace PDNAnalyzer.WPF
{
    public partial class PickProbeWindow : Melnotro.Controls.Wpf.Window
    {
        
        public PickProbeWindow()
        {
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            InitializeComponent();
            this.Deactivated += PickProbeWindow_Deactivated;
            this.Closed += PickProbeWindow_Closed;
            this.LocationChanged += PickProbeWindow_LocationChanged;

        }

        private void PickProbeWindow_LocationChanged(object sender, EventArgs e)
        {
            // Does nothing when the DataContext is not a PickProbeWindowViewModel.
            var vm = this.DataContext as PickProbeWindowViewModel;
            vm?.OnMove();
        }

        private void PickProbeWindow_Closed(object sender, EventArgs e)
        {
            var vm = this.DataContext as PickProbeWindowViewModel;
            vm?.OnClose();
        }

        /// <summary>
        /// Topmost is set on the first deactivation and is not reset anywhere in this class.
        /// </summary>
        private void PickProbeWindow_Deactivated(object sender, EventArgs e)
        {
            ((System.Windows.Window)sender).Topmost = true;
        }
    }          
}
