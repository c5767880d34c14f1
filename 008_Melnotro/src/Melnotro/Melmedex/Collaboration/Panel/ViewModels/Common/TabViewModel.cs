using Melnotro.Melmedex.Collaboration.Common;
using Melnotro.Melmedex.Collaboration.Common.Model;

namespace Melnotro.Melmedex.Collaboration.Panel.ViewModels.Common
{
    /// <summary>
    /// A tab of the panel over the collaboration data source and the project manager: its header,
    /// its place among the tabs and the data it loads for a message filter (in no file; written
    /// from its tabs).
    /// </summary>
    public abstract class TabViewModel : BaseViewModel
    {
        private string header;

        protected TabViewModel(ICollaborationDataSource collaborationDataSource, IProjectManagerService projectManagerService)
        {
            CollaborationDataSource = collaborationDataSource;
            ProjectManagerService = projectManagerService;
        }

        protected ICollaborationDataSource CollaborationDataSource { get; }

        protected IProjectManagerService ProjectManagerService { get; }

        public string Header
        {
            get => header;
            set
            {
                header = value;
                OnPropertyChanged();
            }
        }

        /// <summary>Sort position among tabs.</summary>
        public abstract int Order { get; }

        protected abstract void LoadData(MessageFilter filter = null);
    }
}
