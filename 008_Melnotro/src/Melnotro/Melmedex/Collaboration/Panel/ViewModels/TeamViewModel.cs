/*
 * A MEF-built tab titled "Team" with sort order 1. Its LoadData override is empty, so any filter
 * is ignored and no data is loaded.
 */
using Melnotro.Melmedex.Collaboration.Common;
using Melnotro.Melmedex.Collaboration.Panel.ViewModels.Common;
using Melnotro.Melmedex.Collaboration.Common.Model;
using System.ComponentModel.Composition;

namespace Melnotro.Melmedex.Collaboration.Panel.ViewModels
{
    internal class TeamViewModel : TabViewModel
    {
        #region Ctors
        /// <summary>
        /// MEF supplies both services through this constructor, and they are passed straight on to
        /// TabViewModel.
        /// </summary>
        [ImportingConstructor]
        public TeamViewModel(ICollaborationDataSource collaborationDataSource, IProjectManagerService projectManagerService)
            : base(collaborationDataSource, projectManagerService)
        {
            Header = "Team";
        }

        #endregion

        public override int Order
        {
            get { return 1; }
        }

        protected override void LoadData(MessageFilter filter = null)
        {
        }

    }
}
