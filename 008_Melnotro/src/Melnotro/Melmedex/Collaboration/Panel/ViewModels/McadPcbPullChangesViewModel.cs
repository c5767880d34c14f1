using System.Collections.Generic;
using System.Linq;
using Melnotro.Designer.Mechatronic.Contracts.Composition;
using Melnotro.Designer.Mechatronic.Contracts.Design.Changes;
using Melnotro.Designer.Mechatronic.Core.Interfaces;

namespace Melnotro.Melmedex.Collaboration.Panel.ViewModels
{
    /// <summary>
    /// The incoming design changes of a pull, with the messages they came with; applying hands the
    /// accepted ones to the user actions service and closes the view (in no file; written from the
    /// pull actions).
    /// </summary>
    public class McadPcbPullChangesViewModel : PullChangesViewModel
    {
        private readonly UserActionsData userActionsData;
        private readonly IUserActionsService userActionsService;

        public McadPcbPullChangesViewModel(IList<DesignChangeItemsViewModel> designChanges, UserActionsData userActionsData,
            IComponentCompositionService compositionService)
        {
            DesignChanges = designChanges;
            this.userActionsData = userActionsData;
            userActionsService = compositionService.Resolve<IUserActionsService>();
        }

        public IList<DesignChangeItemsViewModel> DesignChanges { get; }

        public IEnumerable<MessageViewModel> MessageViewModels { get; set; }

        protected override void OnApplyChanges()
        {
            var changesToApply = DesignChanges.Where(c => c.Accepted).ToList();
            if (changesToApply.Any())
            {
                userActionsService.ApplyChanges(userActionsData, changesToApply);
            }

            OnCloseChanges();
        }
    }
}
