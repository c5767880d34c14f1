/*
 * Code-behind for the reuse-topology window. It binds the given view-model, and when the native
 * window is created it restores stored window placement under settingsKey. If that fails, it
 * applies the default size and centres the window on the screen under the mouse. The placement is
 * saved again whenever the window starts closing.
 */
using Melnotro.Controls.Wpf;
using System;
using System.ComponentModel;
using System.Windows;

namespace Melnotro.PCB.Dialogs.ReuseTopologyDialog.Views
{
    /// <summary>
    /// Interaction logic for ReuseTopologyDialogView.xaml
    /// </summary>
    public partial class ReuseTopologyDialogView : Melnotro.Controls.Wpf.Window
    {
        private readonly string settingsKey;
        private readonly double? defaultWidth;
        private readonly double? defaultHeight;

        public ReuseTopologyDialogView(NotifyPropertyChangedBase viewModel, string settingsKey,
            double? defaultWidth, double? defaultHeight)
        {
            InitializeComponent();

            this.settingsKey = settingsKey;
            this.defaultWidth = defaultWidth;
            this.defaultHeight = defaultHeight;
            DataContext = viewModel;
        }

        /// <summary>
        /// Runs after the window handle exists and before the window is first shown, so the
        /// restored or default size applies from the start.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            ApplySettings();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            SaveSettings();
            base.OnClosing(e);
        }

        private void ApplySettings()
        {
            var hasSettings = false;
            if (!string.IsNullOrEmpty(settingsKey))
            {
                // The extension takes the height before the width; it is skipped entirely for a
                // null or empty key.
                hasSettings = this.TryApplyRegistrySettingsToTheWindow(settingsKey, defaultHeight, defaultWidth);
            }
            if (!hasSettings)
            {
                ApplyDefaultWindowSettings();
            }
        }

        private void ApplyDefaultWindowSettings()
        {
            // A null default keeps the XAML size for that dimension.
            if (defaultHeight != null)
            {
                Height = defaultHeight.Value;
            }
            if (defaultWidth != null)
            {
                Width = defaultWidth.Value;
            }
            this.CenterWindowOnMouseScreen();
        }

        private void SaveSettings()
        {
            this.SaveWindowSettings(settingsKey);
        }
    }
}
