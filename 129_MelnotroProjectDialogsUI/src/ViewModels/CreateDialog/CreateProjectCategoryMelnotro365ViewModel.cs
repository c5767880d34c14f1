/*
 * Category shown while no connection is active. It carries no templates, only a
 * Melnotro365ViewModel as main pane content, and reports itself as a known cloud provider with
 * Workspace location.
 */
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Enums;
using Melnotro.ProjectDialogs.UI.Common;
using Melnotro.ProjectDialogs.UI.ViewModels.Common;

namespace Melnotro.ProjectDialogs.UI.ViewModels.CreateDialog
{
    public class CreateProjectCategoryMelnotro365ViewModel
        : CategoryBaseViewModel
    {
        private readonly IActiveConnectionProvider connectionProvider;

        public CreateProjectCategoryMelnotro365ViewModel(IActiveConnectionProvider connectionProvider, Melnotro365ViewModel melnotro365ViewModel)
        {
            this.connectionProvider = connectionProvider;
            MainPaneContent = melnotro365ViewModel;
            // The learn-more parameters are fixed when the category is built.
            MainPaneContent.LearnMoreParams = "workspace?create-project";
        }

        public override string Name => "Melnotro 365";

        public override ProjectCategoryType CategoryType => ProjectCategoryType.KnownCloudProvider;

        /// <summary>
        /// The inverse of the cloud category's connected check, so the two are never shown
        /// together.
        /// </summary>
        public override bool IsShown => !connectionProvider.IsConnected;

        public Melnotro365ViewModel MainPaneContent { get; }

        public override LocationType Location => LocationType.Workspace;
    }
}
