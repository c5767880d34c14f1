/*
 * Pulls incoming mechanical design changes into the PCB panel. The constructor resolves its
 * services from the composition service once. Pull clears any change previews and asks the
 * user-actions service to detect incoming changes into a fresh UserActionsData. It then returns
 * null, a changes view model carrying those changes and MessageViewModels, or a no-changes view
 * model.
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
    class PcbFromMcadPullAction : IPullAction
    {
        #region Private
        
        private readonly IUserActionsService userActionsService;
        private readonly IComponentCompositionService compositionService;
        private readonly IProjectManagerService projectManagerService;
        private readonly IChangeIndicationService changeIndicationService;
        private readonly IErrorHandlingService errorHandlingService;
        
        #endregion Private

        #region Constants
        /// <summary>
        /// Two GUID strings joined by an underscore; the part after the underscore matches
        /// PullMbaAction's contract, and Name exposes the whole string.
        /// </summary>
        public const string ContractName = "7D7C039B-205B-4271-8FF5-312D955E0514_5D4AF86D-CE38-4446-ABFD-FB2F8166B9C2";

        #endregion Constants

        #region Constructors
        
        [ImportingConstructor]
        public PcbFromMcadPullAction(IComponentCompositionService compositionService)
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
            var designerChanges = userActionsService.DetectIncomingDesignChanges(userActionsData, out var conflictsFound, out var moreMcadLayersInPcb);
            // Null changes with no extra MCAD layers is the only case that clears the error log
            // and yields null; an empty but non-null list falls through to the no-changes view
            // instead.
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

            // Reached when changes are null but moreMcadLayersInPcb is true, or when the list is
            // empty; the flag passes through unchanged, e.g. an empty list with the flag false
            // gives NoChangesPullChangesViewModel(false).
            return new NoChangesPullChangesViewModel(moreMcadLayersInPcb);
        }
        
        #endregion IPullAction

        #region IPullActionWithMessages

        /// <summary>
        /// Copied into the changes view model when Pull builds it, so replacing this property
        /// afterwards does not update a view model already returned.
        /// </summary>
        public IEnumerable<MessageViewModel> MessageViewModels { get; set; }
        
        #endregion IPullActionWithMessages

    }
}
