/*
 * Pulls incoming design changes through the IUserActionsService detection call and shows them with
 * McadPcbPullChangesViewModel. It follows the same steps and outcomes as PcbFromMcadPullAction but
 * is exported for composition under its own contract. Services are resolved once in the
 * constructor. Pull cancels previews, detects changes into a fresh UserActionsData, and returns
 * null, a changes view model or a no-changes view model.
 */
using Melnotro.Melmedex.Collaboration.Common;
using Melnotro.Designer.Mechatronic.Core.Interfaces;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Melnotro.Designer.Mechatronic.Contracts.Composition;
using Melnotro.Melmedex.Collaboration.Panel.ViewModels;
using Melnotro.Designer.Mechatronic.Contracts;

namespace Melnotro.Melmedex.Collaboration.Panel.PullActions
{
    /// <summary>
    /// Found by the composition container through ContractName, which Name also returns; the suffix
    /// after the underscore matches PcbFromMcadPullAction's contract.
    /// </summary>
    [Export(ContractName, typeof(IPullAction))]
    class PullMbaAction : IPullAction
    {
        #region Private

        private readonly IUserActionsService userActionsService;
        private readonly IComponentCompositionService compositionService;
        private readonly IProjectManagerService projectManagerService;
        private readonly IChangeIndicationService changeIndicationService;
        private readonly IErrorHandlingService errorHandlingService;

        #endregion Private

        #region Constants
        public const string ContractName = "2CE7B757-2BCF-4382-A2A0-FA8BFE982214_5D4AF86D-CE38-4446-ABFD-FB2F8166B9C2";

        #endregion Constants

        #region Constructors

        [ImportingConstructor]
        public PullMbaAction(IComponentCompositionService compositionService)
        {
            this.compositionService = compositionService;
            userActionsService = compositionService.Resolve<IUserActionsService>();
            projectManagerService = compositionService.Resolve<IProjectManagerService>();
            changeIndicationService = compositionService.Resolve<IChangeIndicationService>();
            errorHandlingService = compositionService.Resolve<IErrorHandlingService>();
        }

        #endregion Constructors

        #region IPullAction

        public string Name => ContractName;
        public PullChangesViewModel Pull()
        {
            //Cancel all previews
            changeIndicationService.CancelAllChangePreviews();

            var userActionsData = new Designer.Mechatronic.Core.Interfaces.UserActionsData();
            // Only the returned list and moreMcadLayersInPcb steer the result; userActionsData is
            // handed on to the changes view model.
            var designerChanges = userActionsService.DetectIncomingDesignChanges(userActionsData, out var conflictsFound, out var moreMcadLayersInPcb);
            // Null changes plus no extra layers clears the error log and returns null, so the
            // caller gets no view model.
            if (designerChanges is null && !moreMcadLayersInPcb)
            {
                errorHandlingService.ClearLog();
                return null;
            }

            if (designerChanges is not null && designerChanges.Any())
            {
                return new McadPcbPullChangesViewModel(designerChanges, userActionsData, compositionService)
                {
                    MessageViewModels = MessageViewModels
                };
            }

            // An empty list, or null with moreMcadLayersInPcb true, lands here; e.g. null and true
            // gives NoChangesPullChangesViewModel(true).
            return new NoChangesPullChangesViewModel(moreMcadLayersInPcb);
        }

        #endregion IPullAction

        #region IPullActionWithMessages

        public IEnumerable<MessageViewModel> MessageViewModels { get; set; }

        #endregion IPullActionWithMessages
    }
}
