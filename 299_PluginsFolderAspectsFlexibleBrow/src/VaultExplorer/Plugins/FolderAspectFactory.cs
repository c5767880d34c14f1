/*
 * Creates the flexible browse items folder aspect when the host asks for one fixed name and
 * returns null for any other name. For that name it builds the view model, fills its imports
 * through the composition service, and wraps the view and view model in an adapter tagged with the
 * name.
 */
using DXP;
using Plugins.FolderAspects.FlexibleBrowseItems.Wpf;
using Plugins.FolderAspects.FlexibleBrowseItems.Wpf.Views;
using System.Runtime.InteropServices;
using VaultExplorer.Common;
using VaultExplorer.Common.Interfaces.Services;

namespace VaultExplorer.Plugins
{
    /// <summary>
    /// AutoDispatch exposes a late-bound dispatch interface to COM clients.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class FolderAspectFactory : IFolderAspectFactory
    {
        public object CreateAspect(string name, IClient client)
        {
            if (name == "7AFD9249-FA8D-4783-8FB8-894CC1F94EDF")
            {
                var viewModel = new FolderFlexibleBrowseItemsViewModel();
                ComponentCompositionService.Instance.SatisfyImportsOnce(viewModel);

                var view = new FolderFlexibleBrowseItemsView(viewModel);

                var result = new FolderFlexibleBrowseItemsAspectViewAdapter(view, viewModel, true);
                result.SetAspectName(name);

                CheckClient(client);

                return result;
            }

            return null;
        }

        /// <summary>
        /// Only the first client is kept; later clients never replace it.
        /// </summary>
        private void CheckClient(IClient client)
        {
            if (GlobalVars.Client == null)
            {
                GlobalVars.Client = client;
            }
        }
    }
}
