/*
 * Backs a create-project dialog in which the user picks a repository and enters a name and
 * description. Each change to the name or the repository index recomputes ValidData through
 * Validate. While the data is valid, CreateProject builds the ProjectData to send. ResultOk stays
 * false until OnOkButtonClick, and ModalResultOK reports it to the caller.
 */
using System.ComponentModel;

using Melnotro.Designer.Mechatronic.Contracts;

namespace Melnotro.Designer.Mechatronic.UI2.ViewModels
{
    public class CreateProjectVM : IAbstractVM, INotifyPropertyChanged
    {
        private RepositoryData[] repositories;
        /// <summary>
        /// -1 means no repository is chosen, and Validate treats it as invalid.
        /// </summary>
        private int selectedRepoIndex = -1;
        private string projectName;
        private string projectDescription;
        private bool validData;

        public event PropertyChangedEventHandler PropertyChanged;

        public RepositoryData[] Repositories { get => repositories;
            set
            {
                repositories = value;
                RaisePropertyChanged("Repositories");
                // Expects a non-null array. Assigning a non-empty list while nothing is selected
                // picks the first repository, which also revalidates; an existing selection is
                // kept.
                if (repositories.Length > 0 && selectedRepoIndex == -1)
                    SelectedRepoIndex = 0;
            } }
        public int SelectedRepoIndex { get => selectedRepoIndex;
            set
            {
                if (value != selectedRepoIndex)
                {
                    selectedRepoIndex = value;
                    RaisePropertyChanged("SelectedRepoIndex");
                    ValidData = Validate();
                }
            } }
        public string ProjectName { get => projectName;
            set
            {
                if (value != projectName)
                {
                    projectName = value;
                    RaisePropertyChanged("ProjectName");
                    ValidData = Validate();
                }
            } }
        public string ProjectDescription { get => projectDescription;
            set
            {
                // The description is optional, so changing it does not revalidate.
                if (value != projectDescription)
                {
                    projectDescription = value;
                    RaisePropertyChanged("ProjectDescription");
                }
            } }

        public bool ValidData { get => validData;
            private set
            {
                if (value != validData)
                {
                    validData = value;
                    RaisePropertyChanged("ValidData");
                }
            } }

        private bool ResultOk { get; set; }

        public bool ModalResultOK() => ResultOk;


        public CreateProjectVM()
        {
            ResultOk = false;
        }

        /// <summary>
        /// Returns null unless ValidData is true. ModelName is given the project name, and the type
        /// is always Design.
        /// </summary>
        public ProjectData CreateProject => ValidData ? new ProjectData { Name = ProjectName, Description = ProjectDescription, RepositoryID = Repositories[SelectedRepoIndex].ID, ProjectType = ProjectType.Design, ModelName = ProjectName } : null;

        public void OnOkButtonClick()
        {
            ResultOk = true;
        }

        bool Validate()
        {
            // Example: a name of only spaces fails IsNullOrWhiteSpace, so ValidData stays false
            // even with a repository selected.
            return !string.IsNullOrWhiteSpace(ProjectName) && SelectedRepoIndex != -1;
        }

        private void RaisePropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
