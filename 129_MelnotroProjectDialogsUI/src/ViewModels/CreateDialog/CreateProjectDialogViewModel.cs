using System.Diagnostics;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.ProjectDialogs.Interfaces;

namespace Melnotro.ProjectDialogs.UI.ViewModels.CreateDialog
{
    /// <summary>
    /// The create project dialog: its categories and, on Create, the selected category's checked
    /// project as the dialog's result (a CreateProjectResult), after which the dialog closes.
    /// </summary>
    public class CreateProjectDialogViewModel : NotifyPropertyChangedBase
    {
        private readonly IMainDialogService dialogService;

        public CreateProjectDialogViewModel(NavigationPaneViewModel navigationPane, IMainDialogService dialogService)
        {
            NavigationPane = navigationPane;
            this.dialogService = dialogService;
            CreateCommand = new SimpleCommand(Create, CanCreate);
        }

        public NavigationPaneViewModel NavigationPane { get; }

        public ICommand CreateCommand { get; }

        /// <summary>How long the last check of the project took.</summary>
        public long ValidateDuration { get; private set; }

        public void Init(string focusedCategory) => NavigationPane.Select(focusedCategory);

        private bool CanCreate() => NavigationPane.SelectedCategory is CreateProjectCategoryBaseViewModel category && category.CanCreateProject();

        private void Create()
        {
            if (NavigationPane.SelectedCategory is not CreateProjectCategoryBaseViewModel category)
                return;
            var stopwatch = Stopwatch.StartNew();
            var valid = category.Validate(stopwatch);
            ValidateDuration = stopwatch.ElapsedMilliseconds;
            if (!valid)
                return;
            dialogService.Result = category.BuildCreateProjectResult();
            dialogService.Close();
        }
    }
}
