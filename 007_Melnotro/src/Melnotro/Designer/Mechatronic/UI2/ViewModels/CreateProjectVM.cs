/*
 * Backs a create-project dialog. The view sets the repository list, the selected index, the name
 * and the description, and every change to the name or index re-runs Validate to update ValidData.
 * OnOkButtonClick records the result that ModalResultOK reports. CreateProject then builds a board
 * ProjectData from the current inputs, or returns null while they are invalid.
 */
using Melnotro.Designer.Mechatronic.Contracts;
using System.ComponentModel;

namespace Melnotro.Designer.Mechatronic.UI2.ViewModels
{
    public class CreateProjectVM : IAbstractVM, INotifyPropertyChanged
    {

        #region Data Members

        private RepositoryData[] repositories;
        private string projectName ;
        private string projectDescription;
        /// <summary>
        /// -1 means no repository is selected; it is also the condition under which Repositories
        /// auto-selects the first entry.
        /// </summary>
        private int selectedRepoIndex = -1;
        private bool validData;

        #endregion // Data Members

        #region Public Data
        public event PropertyChangedEventHandler PropertyChanged;
        public CreateProjectVM()
        {
            ResultOk = false;
        }

        public RepositoryData[] Repositories
        {
            get { return repositories; }
            // Auto-selects index 0 only when nothing is selected yet, and goes through
            // SelectedRepoIndex so that validation runs; a later list keeps the existing index.
            set
            {
                repositories = value;
                RaisePropertyChanged("Repositories");

                if (repositories.Length > 0 && selectedRepoIndex == -1)
                {
                    SelectedRepoIndex = 0;
                }
            }
        }

        public int SelectedRepoIndex
        {
            get { return selectedRepoIndex; }
            set
            {
                // Equal values are skipped, so redundant view updates raise no notification and do
                // not revalidate.
                if (value != selectedRepoIndex)
                {
                    selectedRepoIndex = value;
                    RaisePropertyChanged("SelectedRepoIndex");
                    ValidData = Validate();
                }
            }
        }

        public string ProjectName
        {
            get { return projectName; }
            set
            {
                if (value != projectName)
                {
                    projectName = value;
                    RaisePropertyChanged("ProjectName");
                    ValidData = Validate();
                }
            }
        }

        public string ProjectDescription
        {
            get { return projectDescription; }
            // The description is not part of validation, so changing it never alters ValidData.
            set
            {
                if (value != projectDescription)
                {
                    projectDescription = value;
                    RaisePropertyChanged("ProjectDescription");
                }
            }
        }

        public bool ValidData
        {
            get { return validData; }
            private set
            {
                if (value != validData)
                {
                    validData = value;
                    RaisePropertyChanged("ValidData");
                }
            }
        }

        private bool ResultOk { get; set; }
        public bool ModalResultOK()
        {
            return ResultOk;
        }

        /// <summary>
        /// Builds a new ProjectData on every read; the name fills both Name and ModelName, and the
        /// repository ID comes from the selected entry of Repositories.
        /// </summary>
        public ProjectData CreateProject
        {
            get
            {


                if (!ValidData)
                {
                    return null;
                }

                ProjectData newProject = new ProjectData()
                {
                    Name = ProjectName,
                    ModelName = ProjectName,
                    Description = ProjectDescription,
                    RepositoryID = Repositories[SelectedRepoIndex].ID,
                    ProjectType = ProjectType.Board,
                };

                return newProject;
            }
        }

        #endregion //Public Data

        #region Public Methods

        public void OnOkButtonClick()
        {
            ResultOk = true;
        }

        #endregion // Public Methods

        #region Internal Methods

        /// <summary>
        /// A valid form needs a name that is not null, empty or only whitespace, plus a selected
        /// repository; for example, a name of three spaces with index 0 is invalid.
        /// </summary>
        private bool Validate()
        {
            bool isEmpty = string.IsNullOrWhiteSpace(ProjectName);
            bool hasNoRepo = SelectedRepoIndex == -1;

            return !isEmpty && !hasNoRepo;
        }

        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion // Internal Methods
    }
}
