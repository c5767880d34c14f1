/*
 * Hosts the simulation model editor dialog around a MainViewModel, which serves as its data
 * context. The model also supplies the window defaults, settings key, help key and acceptance
 * rule. The OK command accepts the model's changes, saves window settings under the settings key
 * and closes the dialog with a true result. Once the native window exists, size and position come
 * from saved settings or the model's defaults, and software rendering is applied if an internal
 * option asks for it. The other handlers put focused grid cells into edit mode or toggle check
 * boxes, scroll with the mouse wheel, and tell the model when the stress tab is selected.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Extensions;
using SimModel.ViewModels;
using SimModel.Infrastructure;
using RT_ClientServerInterface;

namespace SimModel.Views
{
    public partial class MainView : Melnotro.Controls.Wpf.Window
    {
        private readonly MainViewModel model;

        public MainView(MainViewModel model)
        {
            // A null model throws at once, because every later step reads from it.
            this.model = model ?? throw new ArgumentNullException(nameof(model));

            // DataContext is set before InitializeComponent so bindings resolve against the model
            // on first load.
            DataContext = model;

            InitializeComponent();

            // The OK command is enabled only while model.CanAcceptFunc allows it; being a
            // dependency property, it updates the XAML bindings when it is set.
            OkCommand = new SimpleCommand(Accept, model.CanAcceptFunc);

            if(model.HelpKey != null)
            {
                new HelpWindowDecorator(model.HelpKey).ApplyTo(this);
            }
        }

        public ICommand OkCommand
        {
            get { return (ICommand) GetValue(OkCommandProperty); }
            set { SetValue(OkCommandProperty, value); }
        }

        public static readonly DependencyProperty OkCommandProperty =
            DependencyProperty.Register("OkCommand", typeof(ICommand), typeof(MainView), new PropertyMetadata(null));

        /// <summary>
        /// OnSourceInitialized runs once the native window handle exists, which the HwndSource
        /// lookup in SetRenderOptions needs.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);

            ApplySettings();
            SetRenderOptions(this);
        }

        protected virtual void SetRenderOptions(UIElement element)
        {
            var optionName = "System.UI.SoftwareRender";
            IInternalOptions internalOptions = DXP.GlobalVars.Client.GetInternalOptions();

            // A missing option counts as false; software rendering is used only when the option
            // exists and reads true.
            var optionFlag = internalOptions.OptionExists(optionName) && internalOptions.ReadBoolean(optionName);

            if (optionFlag && element != null)
            {
                // Only a window backed by an HwndSource has a composition target whose render mode
                // can be switched.
                if (System.Windows.PresentationSource.FromVisual(element) is System.Windows.Interop.HwndSource hwndSource)
                {
                    var hwndTarget = hwndSource.CompositionTarget;
                    if(hwndTarget != null)
                    {
                        hwndTarget.RenderMode = System.Windows.Interop.RenderMode.SoftwareOnly;
                    }
                }
            }
        }

        /// <summary>
        /// Changes are accepted before settings are saved. Setting DialogResult to true then closes
        /// the dialog, and ShowDialog returns true.
        /// </summary>
        private void Accept()
        {
            model.AcceptChanges();
            this.SaveWindowSettings(model.SettingsKey);

            DialogResult = true;
        }

        void ApplySettings()
        {
            bool configured = false;

            // Saved settings are tried only with a non-empty key; if none apply, the model
            // defaults are used.
            if (!string.IsNullOrEmpty(model.SettingsKey))
            {
                configured = this.TryApplyRegistrySettingsToTheWindow(model.SettingsKey, model.DefaultHeight, model.DefaultWidth);
            }

            if (!configured)
            {
                ApplyDefaultWindowSettings();
            }
        }

        private void ApplyDefaultWindowSettings()
        {
            // Each default is applied on its own; a missing one leaves the XAML size as it is. The
            // window is then centered on the screen under the mouse.
            if (model.DefaultHeight.HasValue)
            {
                Height = model.DefaultHeight.Value;
            }

            if (model.DefaultWidth.HasValue)
            {
                Width = model.DefaultWidth.Value;
            }

            this.CenterWindowOnMouseScreen();
        }

        private void OnDataGridCellGotFocus(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.DataGrid dataGrid = (System.Windows.Controls.DataGrid)sender;

            object eventSource = e.OriginalSource;
            // Focus landing on the cell itself starts editing. A hyperlink moves focus to the cell
            // that contains it, or the handler stops if there is no such cell.
            if(e.OriginalSource?.GetType() == typeof(System.Windows.Controls.DataGridCell))
            {
                eventSource = e.OriginalSource;
                dataGrid.BeginEdit(e);
            }
            else if(e.OriginalSource is Melnotro.Controls.Wpf.Hyperlink link)
            {
                var parent = link.Parent == null
                    ? null
                    : DependencyObjectHelper.FindVisualParent<System.Windows.Controls.DataGridCell>(link.Parent);
                if(parent == null)
                {
                    return;
                }

                parent.Focus();
            }

            // In the hyperlink case, eventSource is not a cell, so the search gets null and
            // nothing more happens.
            var foundControl = GetFirstChildByType<System.Windows.Controls.Control>(eventSource as System.Windows.Controls.DataGridCell);
            if (foundControl is System.Windows.Controls.CheckBox checkBox)
            {
                // Toggles on focus; a null (indeterminate) state stays null. UpdateSource pushes
                // the new value to the model immediately, whatever the binding's update trigger.
                checkBox.IsChecked = !checkBox.IsChecked;

                checkBox.GetBindingExpression(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty)?.UpdateSource();
                return;
            }

            foundControl?.Focus();
        }

        /// <summary>
        /// Depth-first search: each child is checked, then its subtree, before the next sibling, so
        /// the first match in that order is returned.
        /// </summary>
        private T GetFirstChildByType<T>(DependencyObject rootProperty) where T : DependencyObject
        {
            if (rootProperty == null)
            {
                return null;
            }

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(rootProperty); i++)
            {
                var current = VisualTreeHelper.GetChild(rootProperty, i);
                if (current is T ancestor)
                {
                    return ancestor;
                }

                var foundChild = GetFirstChildByType<T>(current);
                if (foundChild != null)
                {
                    return foundChild;
                }
            }

            return null;
        }

        private void OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            System.Windows.Controls.ScrollViewer scrollViewer = sender as System.Windows.Controls.ScrollViewer;
            if(scrollViewer == null)
            {
                return;
            }

            // A positive Delta moves the view up; at offset 300, a Delta of 120 gives 180. Marking
            // the event handled stops outer elements from scrolling as well.
            scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset - e.Delta);
            e.Handled = true;
        }

        private void OnTabControlSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Melnotro.Controls.Wpf.TabControl tabControl = sender as Melnotro.Controls.Wpf.TabControl;

            if (tabControl != null)
            {
                // A null selection leaves the stress tab flag unchanged.
                if (tabControl.SelectedItem == null)
                {
                    return;
                }

                model.IsStressTabActive = Equals(tabControl.SelectedItem, StressTab);
            }
        }
    }
}
