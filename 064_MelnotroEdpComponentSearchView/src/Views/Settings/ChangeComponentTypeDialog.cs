/*
 * Shows a modal picker in which the user chooses a component type, starting from the one whose
 * GUID is passed in, and returns the chosen type's GUID. It resolves three services from a new
 * ViewContainer and builds a ComponentTypesSettings view bound to a view model created for this
 * dialog. It starts that view model's tree reload, then hands the view to
 * DialogContentPresenter.Show along with a registry path, size and help decorator, and reads the
 * selection back only when Show returns true.
 */
using Melnotro.Controls.Wpf.Dialogs;
using Melnotro.Data.Service;
using Melnotro.Data.Utils;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces.CategorySettings;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Search.Common.QueryInterface;
using System.Windows.Controls;
using Melnotro.Edp.ComponentSearch.View.ViewModels;
using Melnotro.Controls.Wpf.Extensions;
using System;

namespace Melnotro.Edp.ComponentSearch.View.Views.Settings
{
    public class ChangeComponentTypeDialog
    {
        static string dialogSettingName = "EDesignData.Dlg.FormComponentTypeEditor";
        /// <summary>
        /// The {0} placeholder is left for ComposeRegistryPathForKey, whose result is the path
        /// passed to DialogContentPresenter.Show.
        /// </summary>
        static string regSettingKeyFormat = "HKEY_CURRENT_USER\\{0}\\Forms\\TEditComponentTypeForm";

        public static bool ShowDialog(string currentComponentTypeGuid, out string newComponentTypeGuid)
        {
            // Assigned first because an out parameter must be set on every path, including the
            // return false below.
            newComponentTypeGuid = string.Empty;
            var viewContainer = new ViewContainer();
            IComponentSearchOptionsManager componentSearchOptionsManager =
                viewContainer.Resolve<IComponentSearchOptionsManager>();
            IAfsConnectionsProvider afsConnectionsProvider = viewContainer.Resolve<IAfsConnectionsProvider>();
            IComponentSettingsServerInteractionFactory
                componentSettingsServerInteractionFactory = viewContainer.Resolve<IComponentSettingsServerInteractionFactory>();

            var settingsControl = new ComponentTypesSettings();
            ComponentTypesSettingsViewModel viewModel = ComponentTypesSettingsViewModel.CreateModelForChangeTypeDialog(afsConnectionsProvider, componentSettingsServerInteractionFactory, currentComponentTypeGuid);
            settingsControl.DataContext = viewModel;
            // The reload is started before the dialog is built and shown, and nothing here waits
            // for its result.
            viewModel.ReloadTreeDataAsync();

            var goToPreferencesControl = new GoToPreferencesControl();

            // The lambda reports whether exactly one category is selected; Show's bool result
            // alone decides which branch runs below.
            var result = DialogContentPresenter.Show(settingsControl,
                $"Choose component type",
                componentSearchOptionsManager.ComposeRegistryPathForKey(regSettingKeyFormat),
                400, 600,
                false, new HelpWindowDecorator(dialogSettingName, null, null),
                () => viewModel.SingleSelectedCategory != null,
                false, null,
                goToPreferencesControl);

            if (result)
            {
                // With ?. a cleared selection does not throw, but the out value is then null
                // rather than the empty string set above.
                newComponentTypeGuid = viewModel.SingleSelectedCategory?.Guid;
                return true;
            }

            return false;
        }

    }
}
