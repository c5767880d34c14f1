using System;
using System.ComponentModel;
using System.Windows.Controls;
using Melnotro.Controls.Wpf;

namespace Melnotro.PCB.Dialogs.FabricationDialog.Views
{
    /// <summary>
    /// The fabrication (Gerber) dialog's window over its settings view model: its place and size kept
    /// under the given registry key (the given size, centred on the mouse's screen, the first time).
    /// </summary>
    public class FabricationDialogView : Window
    {
        private readonly string settingsKey;
        private readonly double? defaultWidth;
        private readonly double? defaultHeight;

        public FabricationDialogView(NotifyPropertyChangedBase viewModel, string settingsKey, double? defaultWidth, double? defaultHeight)
        {
            this.settingsKey = settingsKey;
            this.defaultWidth = defaultWidth;
            this.defaultHeight = defaultHeight;
            DataContext = viewModel;
            Content = new ContentControl { Content = viewModel };
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            if (!this.TryApplyRegistrySettingsToTheWindow(settingsKey, defaultHeight, defaultWidth))
            {
                Width = defaultWidth ?? Width;
                Height = defaultHeight ?? Height;
                this.CenterWindowOnMouseScreen();
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            this.SaveWindowSettings(settingsKey);
            base.OnClosing(e);
        }
    }
}
