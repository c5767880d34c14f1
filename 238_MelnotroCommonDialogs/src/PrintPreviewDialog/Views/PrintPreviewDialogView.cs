/*
 * A print preview window built in code: a tab list of the view model's sections on the left, the
 * preview image filling the middle, and paging, print and close buttons at the bottom. Printing or
 * exporting the parameters sets DialogResult to true, which closes the modal dialog. Once the
 * window handle exists, its place and size are restored from the registry key, or else it takes
 * the default size and is centred on the mouse's screen. On closing, the place and size are saved
 * back and the view model's events are unhooked.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Melnotro.Common.Dialogs.PrintPreviewDialog.ViewModels;
using Melnotro.Controls.Wpf;
using Button = System.Windows.Controls.Button;
using TabControl = System.Windows.Controls.TabControl;

namespace Melnotro.Common.Dialogs.PrintPreviewDialog.Views
{
    /// <summary>
    /// The print preview dialog (PCB and schematic): its sections beside the preview of the current
    /// page, the page and print buttons; printing or exporting the parameters closes it with true.
    /// Its place and size are kept under the given registry key (the given size, centred on the
    /// mouse's screen, the first time).
    /// </summary>
    public class PrintPreviewDialogView : Controls.Wpf.Window
    {
        private readonly PrintPreviewDialogViewModel viewModel;
        private readonly string settingsKey;
        private readonly double? defaultWidth;
        private readonly double? defaultHeight;

        public PrintPreviewDialogView(PrintPreviewDialogViewModel viewModel, string settingsKey, double? defaultWidth, double? defaultHeight)
        {
            this.viewModel = viewModel;
            this.settingsKey = settingsKey;
            this.defaultWidth = defaultWidth;
            this.defaultHeight = defaultHeight;
            DataContext = viewModel;
            // The title follows the view model's Title through the DataContext.
            SetBinding(TitleProperty, new Binding(nameof(viewModel.Title)));
            viewModel.PrintExecuted += OnPrintExecuted;
            viewModel.ExportParamsExecuted += OnClosingCommandExecuted;

            var sections = new TabControl { Width = 420 };
            sections.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(nameof(viewModel.Sections)));
            DockPanel.SetDock(sections, Dock.Left);
            var preview = new Image { Stretch = System.Windows.Media.Stretch.Uniform };
            // The image shows the Result of the view model's PreviewSource.
            preview.SetBinding(Image.SourceProperty, new Binding("PreviewSource.Result"));
            var buttons = new StackPanel
            {
                Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right,
                Children =
                {
                    new Button { Content = "<", MinWidth = 40, Margin = new Thickness(0, 8, 8, 0), Command = viewModel.PreviousPreviewPageCommand },
                    new Button { Content = ">", MinWidth = 40, Margin = new Thickness(0, 8, 8, 0), Command = viewModel.NextPreviewPageCommand },
                    new Button { Content = "Print", IsDefault = true, MinWidth = 75, Margin = new Thickness(0, 8, 8, 0), Command = viewModel.PrintCommand },
                    new Button { Content = "Close", IsCancel = true, MinWidth = 75, Margin = new Thickness(0, 8, 0, 0) },
                }
            };
            DockPanel.SetDock(buttons, Dock.Bottom);
            // The docked buttons and sections take the bottom and the left; the preview, added
            // last, fills what remains.
            Content = new DockPanel { Margin = new Thickness(8), Children = { buttons, sections, preview } };
        }

        /// <summary>
        /// The page-setup flag is ignored; any print closes the dialog with true.
        /// </summary>
        private void OnPrintExecuted(object sender, bool withPageSetup) => DialogResult = true;

        private void OnClosingCommandExecuted(object sender, EventArgs e) => DialogResult = true;

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            // Note that the helper takes the height before the width.
            if (!this.TryApplyRegistrySettingsToTheWindow(settingsKey, defaultHeight, defaultWidth))
            {
                // A missing default keeps the current size.
                Width = defaultWidth ?? Width;
                Height = defaultHeight ?? Height;
                this.CenterWindowOnMouseScreen();
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            this.SaveWindowSettings(settingsKey);
            // Unhooking keeps the longer-lived view model from holding this closed window through
            // its events.
            viewModel.PrintExecuted -= OnPrintExecuted;
            viewModel.ExportParamsExecuted -= OnClosingCommandExecuted;
            base.OnClosing(e);
        }
    }
}
