/*
 * Builds, on first read of WorkspaceConnections, one WorkspaceConnectionViewModel for each entry
 * that the connection provider's GetAfsServers returns, and every entry shares that provider so
 * its connect command can log in. The array is then cached in a field, so later reads return the
 * same instances and changes to the provider's list are not picked up.
 */
using Melnotro.Controls.Wpf;
using Melnotro.ProjectDialogs.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;

namespace Melnotro.ProjectDialogs.UI.ViewModels.Common
{
    public class ServersViewModel : NotifyPropertyChangedBase
    {
        private readonly IActiveConnectionProvider connectionProvider;
        private readonly IRcsMenuManager menuManager;
        private readonly IMainDialogService dialogService;
        private WorkspaceConnectionViewModel[] workspaceConnections;

        public ServersViewModel(IActiveConnectionProvider connectionProvider, IRcsMenuManager menuManager, IMainDialogService dialogService)
        {
            this.connectionProvider = connectionProvider;
            this.menuManager = menuManager;
            this.dialogService = dialogService;
        }

        /// <summary>
        /// The ?? assignment runs GetWorkspaceConnectionViewModels only while the field is null; an
        /// empty server list still caches an empty array, so it is not rebuilt.
        /// </summary>
        public WorkspaceConnectionViewModel[] WorkspaceConnections => workspaceConnections ?? (workspaceConnections = GetWorkspaceConnectionViewModels());

        private WorkspaceConnectionViewModel[] GetWorkspaceConnectionViewModels()
        {
            var result = new List<WorkspaceConnectionViewModel>();
            var models = connectionProvider.GetAfsServers();
            foreach (var model in models)
            {
                result.Add(new WorkspaceConnectionViewModel(model, connectionProvider));
            }

            return result.ToArray();
        }
    }
}
