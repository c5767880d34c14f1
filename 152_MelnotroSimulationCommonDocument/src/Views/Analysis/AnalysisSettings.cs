namespace Melnotro.Simulation.Common.DocumentViews.Views.Analysis
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using DevExpress.Xpf.Grid;
    using DevExpress.XtraEditors.DXErrorProvider;
    using Melnotro.Controls.Wpf;
    using Melnotro.Controls.Wpf.Dialogs;
    using Melnotro.Simulation.Common.DocumentViews.ViewModels.Analysis;

    /// <summary>
    /// Analysis advanced settings dialog window.
    /// </summary>
    public partial class AnalysisSettings : Melnotro.Controls.Wpf.Window
    {
        /// <summary>
        /// These must match the tab order in the dialog's TabControl; reordering the tabs requires
        /// changing them.
        /// </summary>
        private const int GeneralTabIndex = 0;
        private const int GlobalParametersTabIndex = 1;
        private const int SensitivityTabIndex = 2;

        /// <summary>
        /// {0} is replaced by the application's software key, which gives the per-user registry
        /// path where the dialog's window settings are kept.
        /// </summary>
        private static string regDialogSettingKeyFormat = "HKEY_CURRENT_USER\\{0}\\Preferences\\SimulationDashboard\\Analysis";

        private readonly DialogModelBase model;
        private readonly AnalysisAdvancedSettingsViewModel viewModel;
        private bool needToUpdateParametricSweepList;

        /// <summary>
        /// Initializes a new instance of the <see cref="AnalysisSettings"/>.
        /// </summary>
        /// <param name="viewModel">An instance of <see cref="AnalysisAdvancedSettingsViewModel"/>.</param>
        public AnalysisSettings(AnalysisAdvancedSettingsViewModel viewModel)
        {
            // The key must exist before the dialog model is built, because the model carries it as
            // the settings key.
            var key = this.ComposeDialogRegistryPathForKey(regDialogSettingKeyFormat);
            // 627 by 505 is the size used when no saved settings are restored.
            this.model = new SimpleDialogModel(Properties.Resources.AnalysisStep_Settings, key, defaultHeight: 627, defaultWidth: 505);
            this.needToUpdateParametricSweepList = false;
            this.InitializeComponent();
            this.DataContext = viewModel;
            this.viewModel = viewModel;
        }

        /// <summary>
        /// Composes registry path to settings of dialog using <paramref name="pattern"/>.
        /// </summary>
        /// <param name="pattern"> String pattern for substitute key of software to dialog path. </param>
        /// <returns>
        /// Registry path to settings of dialog.
        /// </returns>
        private string ComposeDialogRegistryPathForKey(string pattern)
        {
            var key = DXP.GlobalVars.Client.GetClientAPI().SpecialKey_SoftwareMelnotroAppDXP();
            // An empty software key gives an empty path, which ApplySettings treats as having no
            // saved settings.
            if (string.IsNullOrEmpty(key))
            {
                return string.Empty;
            }

            return string.Format(pattern, key);
        }

        /// <summary>
        /// Close the window with the result ok.
        /// </summary>
        /// <param name="sender">The instance of object initialized this event.</param>
        /// <param name="e">Event's parameters.</param>
        private void OnOkClick(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        /// <summary>
        /// Validate grid row value.
        /// </summary>
        /// <param name="sender">Event initiator.</param>
        /// <param name="e">Event parameter.</param>
        private void OnValidateValue(object sender, GridCellValidationEventArgs e)
        {
            // Null cell values are not checked. Otherwise the entered value must convert to the
            // type of the current value; for a double cell the text must parse as a double. The
            // converter's message becomes a critical error and the edit is rejected.
            if (e.CellValue != null)
            {
                try
                {
                    TypeDescriptor.GetConverter(e.CellValue.GetType()).ConvertFrom(e.Value);
                }
                catch (Exception exception)
                {
                    e.SetError(exception.Message, ErrorType.Critical);
                    e.IsValid = false;
                }
            }
        }

        /// <inheritdoc/>
        protected override void OnSourceInitialized(EventArgs e)
        {
            // This runs once the window handle exists, because the render mode needs the window's
            // HwndSource.
            base.OnSourceInitialized(e);
            this.ApplySettings();
            this.SetRenderOptions(this);
        }

        /// <summary>
        /// Set the rendering parameters of the UI element.
        /// </summary>
        protected virtual void SetRenderOptions(UIElement element)
        {
            const string key = "System.UI.SoftwareRender";
            var optionsProvider = DXP.GlobalVars.Client.GetInternalOptions();
            // The option is read only if it exists; when it is absent or false, the render mode is
            // left as is.
            if (optionsProvider.OptionExists(key) && optionsProvider.ReadBoolean(key))
            {
                if (element != null)
                {
                    // FromVisual gives null when the element has no presentation source, and then
                    // nothing is changed.
                    if (PresentationSource.FromVisual(element) is System.Windows.Interop.HwndSource hwndSource &&
                        hwndSource.CompositionTarget != null)
                    {
                        hwndSource.CompositionTarget.RenderMode = System.Windows.Interop.RenderMode.SoftwareOnly;
                    }
                }
            }
        }

        /// <summary>
        /// Open saved window with an old or new position.
        /// </summary>
        private void ApplySettings()
        {
            bool isRestored = false;
            if (!string.IsNullOrEmpty(this.model.SettingsKey))
            {
                isRestored = this.TryApplyRegistrySettingsToTheWindow(this.model.SettingsKey, this.model.DefaultHeight, this.model.DefaultWidth);
            }

            // Defaults apply when there is no key or nothing could be restored from it.
            if (!isRestored)
            {
                this.ApplyDefaultWindowSettings();
            }
        }

        /// <summary>
        /// Assigns default window parameters.
        /// </summary>
        private void ApplyDefaultWindowSettings()
        {
            if (this.model.DefaultHeight.HasValue)
            {
                this.Height = this.model.DefaultHeight.Value;
            }

            if (this.model.DefaultWidth.HasValue)
            {
                this.Width = this.model.DefaultWidth.Value;
            }

            this.CenterWindowOnMouseScreen();
        }

        /// <summary>
        /// Call when tabControl selection changed event appear.
        /// Call viewModel.CalculateGlobalParameterValues() if tab is parameters and UpdateParametricSweepList() for others tabs.
        /// </summary>
        /// <param name="sender">Event initiator.</param>
        /// <param name="e">Event parameters.</param>
        private void OnTabControlSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Opening the parameters tab recalculates the values and marks the sweep list stale.
            // The list is rebuilt only on the next switch to the general or sensitivity tab, and
            // once per visit.
            if (sender is Melnotro.Controls.Wpf.TabControl tabControl)
            {
                switch (tabControl.SelectedIndex)
                {
                    case GlobalParametersTabIndex:
                        this.needToUpdateParametricSweepList = true;
                        this.viewModel?.CalculateGlobalParameterValues();
                        break;
                    case GeneralTabIndex:
                    case SensitivityTabIndex:
                        if (this.needToUpdateParametricSweepList)
                        {
                            this.needToUpdateParametricSweepList = false;
                            this.viewModel?.UpdateParametricSweepList();
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Call when global parameter list item cell content changed event appears.
        /// </summary>
        /// <param name="sender">Event initiator.</param>
        /// <param name="e">Event parameters.</param>
        private void OnGlobalParameterChanged(object sender, CellValueChangedEventArgs e)
        {
            // An edit to any cell recalculates all global parameter values.
            this.viewModel?.CalculateGlobalParameterValues();
        }
    }
}
