/*
 * Exposes the folder properties dialog to the host as an exported IPluginFolderProperties.
 * Initialize builds a fresh FolderPropertiesViewModel from the event args and records its folder.
 * Show opens a modal WPF window bound to that same view model and refreshes CurrentFolder only
 * when the dialog is accepted. Initialize must run before Show, or the window gets a null data
 * context.
 */
using DXP;

using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Interop;

using Plugins.FolderProperties.Wpf.ViewModels;
using Plugins.FolderProperties.Wpf.Views;

using VaultExplorer.Common;
using VaultExplorer.Common.EventArguments;
using VaultExplorer.Common.Interfaces;

namespace Plugins.FolderProperties.Wpf
{
    [Export(typeof(IPluginFolderProperties))]
    // ReSharper disable once InconsistentNaming
    public class FolderPropertiesPlugin : IPluginFolderProperties
    {
        public IULB_Folder CurrentFolder { get; private set; }

        public void Initialize(VaultPropertiesEventArgs args)
        {
            // Serializes concurrent Initialize calls so that the view model and CurrentFolder are
            // replaced together.
            lock (lockObject)
            {
                this.currentDataContext = new FolderPropertiesViewModel();
                this.currentDataContext.Initialize(args);
                this.CurrentFolder = this.currentDataContext?.Folder;
            }
        }

        public int Show()
        {
            return Show(null);
        }

        public int Show(System.Windows.Forms.IWin32Window owner)
        {
            var dialog = new FolderPropertiesView();
            if (owner != null)
            {
                // Sets the native owner handle so the WPF dialog stays tied to the WinForms owner
                // window.
                var wih = new WindowInteropHelper(dialog);
                wih.Owner = owner.Handle;
            }

            dialog.DataContext = this.currentDataContext;
            // Synchronously waits on the application dispatcher at DataBind priority, so queued
            // higher-priority work runs first; Application.Current must exist.
            Application.Current.Dispatcher.Invoke(() =>
            {
                // Just to make sure WPF was fully initialized
            }, System.Windows.Threading.DispatcherPriority.DataBind);

            // A null DialogResult, such as closing the window, counts as cancel; 0 means accepted
            // and 1 means cancelled.
            bool result = dialog.ShowDialog().GetValueOrDefault();
            if (result)
            {
                CurrentFolder = this.currentDataContext?.Folder;
                return 0;
            }

            return 1;
        }

        private readonly object lockObject = new object();

        private FolderPropertiesViewModel currentDataContext;
    }
}
