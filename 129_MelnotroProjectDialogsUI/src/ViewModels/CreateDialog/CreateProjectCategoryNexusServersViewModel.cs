/*
 * Category listing servers while no connection is active. Like the Melnotro 365 category it offers
 * no templates, only its ServersViewModel as main pane content, and it reports Application as its
 * location.
 */
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Enums;
using Melnotro.ProjectDialogs.UI.Common;
using Melnotro.ProjectDialogs.UI.ViewModels.Common;

namespace Melnotro.ProjectDialogs.UI.ViewModels.CreateDialog
{
    public class CreateProjectCategoryNexusServersViewModel
        : CategoryBaseViewModel
    {
        private readonly IActiveConnectionProvider connectionProvider;

        public CreateProjectCategoryNexusServersViewModel(IActiveConnectionProvider connectionProvider, ServersViewModel serversViewModel)
        {
            this.connectionProvider = connectionProvider;
            MainPaneContent = serversViewModel;
        }

        public override string Name => "Servers";

        public override ProjectCategoryType CategoryType => ProjectCategoryType.KnownCloudProvider;

        /// <summary>
        /// Shown together with the Melnotro 365 category, since both depend only on being
        /// disconnected.
        /// </summary>
        public override bool IsShown => !connectionProvider.IsConnected;

        public ServersViewModel MainPaneContent { get; }

        public override LocationType Location => LocationType.Application;
    }
}
