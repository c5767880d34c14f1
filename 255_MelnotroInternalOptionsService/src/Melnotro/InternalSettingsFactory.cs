/*
 * Exposes a COM-callable entry that opens the Advanced Settings dialog as a modal WPF tool window
 * owned by a native parent window. It wraps the supplied options manager in a repository, builds
 * the view model factory and the collection view model on that repository, and binds the view
 * model to the window before showing it.
 */
using Melnotro.Controls.Wpf;
using Melnotro.InternalOptions.Service;
using Melnotro.InternalOptions.Service.Common;
using Melnotro.InternalOptions.Service.View;
using Melnotro.InternalOptions.Service.ViewModel;
using RT_ClientServerInterface;
using System;
using System.Runtime.InteropServices;

namespace Melnotro
{
    /// <summary>
    /// Factory for creating advanced settings window from COM server
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class InternalSettingsFactory
    {
        private const string ServerName = "AdvancedSettings";

        public void ShowInternalSettingDialog(IInternalOptions optionsManager, long parent)
        {
            var viewControl = new InternalOptionCollectionViewControl();

            var windowHelpTarget = new Window
            {
                SizeToContent = System.Windows.SizeToContent.Manual,
                Width = 800,
                MinWidth = 600,
                MinHeight = 400,
                Height = 600,
                WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner,
                WindowStyle = System.Windows.WindowStyle.ToolWindow,
                ShowInTaskbar = false,
                Title = "Advanced Settings",
                Content = viewControl
            };

            // The parent handle arrives from COM as a long and becomes the native owner, which
            // CenterOwner uses to place the dialog.
            new System.Windows.Interop.WindowInteropHelper(windowHelpTarget).Owner = new IntPtr(parent);

            Help.SetServerName(windowHelpTarget, ServerName);

            IInternalOptionsRepository repository = new InternalOptionDxpRepository(optionsManager);
            // The factory and the collection view model share this one repository, so values read
            // for rows and flags written back go through the same options manager.
            IInternalOptionViewModelFactory factory = new InternalOptionViewModelFactory(repository);
            var viewModel = new InternalOptionCollectionViewModel(repository, factory, new WpfWindowHostManager(windowHelpTarget));
            windowHelpTarget.DataContext = viewModel;
            windowHelpTarget.ShowDialog();
        }
    }
}
