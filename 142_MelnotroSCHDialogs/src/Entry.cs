/*
 * Shows the schematic print preview dialog to COM clients through two entry points that differ
 * only in the boolean flag they pass to the settings repository. Both call one helper that builds
 * the view model and a 1040 by 720 view, which is given a registry path for saving its settings.
 * The helper then merges the dialog's XAML resources and shows the view modally. The registry path
 * is built from a product key read from the client API. After the window closes, the helper drops
 * the view model's messenger subscription and clears the data context before returning the result.
 */
namespace Melnotro.SCH.Dialogs
{
    using System.Runtime.InteropServices;
    using Melnotro.Common.Dialogs.PrintPreviewDialog.ViewModels;
    using Melnotro.Common.Dialogs.PrintPreviewDialog.Views;
    using Melnotro.SCH.Dialogs.PrintPreviewDialog.Factories;
    using Melnotro.SCH.Dialogs.PrintPreviewDialog.Repositories;
    using RT_Outputs;
    using Rt_Schematic;

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class Entry : ISch_DialogManager, ISch_DialogManagerEntry
    {
        /// <summary>
        /// {0} takes the product key and {1} the dialog key, so product key X and key PrintPreview
        /// give HKEY_CURRENT_USER\X\Preferences\AdvSch\PrintPreview.
        /// </summary>
        private static string regDialogSettingKeyFormat = "HKEY_CURRENT_USER\\{0}\\Preferences\\AdvSch\\{1}";

        public bool ShowPrintPreviewDialog(IPrintSettings settings)
        {
            return ShowPrintPreviewDialogImpl(new PrintPreviewSCHDialogRepository(settings, false));
        }

        public bool ShowPrintOutPropertiesDialog(IPrintSettings settings)
        {
            return ShowPrintPreviewDialogImpl(new PrintPreviewSCHDialogRepository(settings, true));
        }

        private static bool ShowPrintPreviewDialogImpl(PrintPreviewSCHDialogRepository repository)
        {
            var viewModel = new PrintPreviewDialogViewModel(repository, new SHCPrintPreviewViewModelFactory());
            var composeDialogRegistryPathForKey =
                ComposeDialogRegistryPathForKey(regDialogSettingKeyFormat, "PrintPreview");
            var dialog = new PrintPreviewDialogView(viewModel, composeDialogRegistryPathForKey, 1040, 720);
            var content = new Melnotro.Controls.Wpf.SharedResourceDictionary()
            {
                Source = new System.Uri("pack://application:,,,/Melnotro.SCH.Dialogs;component/PrintPreviewDialog/Resources/Resources.xaml")
            };
            dialog.Resources.MergedDictionaries.Add(content);

            // ShowDialog returns a nullable bool, so a null result and a false result both count
            // as not accepted.
            var result = dialog.ShowDialog() == true;
            // Runs only after the modal window has closed, so the subscription lasts exactly as
            // long as the dialog is shown.
            viewModel?.UnsubscribeMessenger();
            dialog.DataContext = null;
            return result;
        }

        private static string ComposeDialogRegistryPathForKey(string pattern, string key)
        {
            var productRegEntry = DXP.GlobalVars.Client.GetClientAPI().SpecialKey_SoftwareMelnotroAppDXP();
            // With no product key the caller gets an empty path rather than a path with a blank
            // segment.
            if (string.IsNullOrEmpty(productRegEntry))
                return string.Empty;

            return string.Format(pattern, productRegEntry, key);
        }
    }
}
