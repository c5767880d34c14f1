/*
 * Drives the clone dialog around a ClonedProjectDetailsViewModel. Init passes the source project
 * to the details view model. The Clone command asks it for a validated target, stores that in the
 * dialog service's Result and closes the window. The view model also keeps the window's height and
 * minimum height in step with two collapsible areas: the details' expandable content adds its
 * measured height, and expanding the parameters editor adds a fixed 160.
 */
using System.ServiceModel;
using System.Windows.Input;
using Melnotro.Common.Wpf.Extensions;
using Melnotro.Controls.Wpf;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.UI.Core;

namespace Melnotro.ProjectDialogs.UI.ViewModels.CloneDialog
{
    public class CloneDialogViewModel : DialogViewModelBase
    {
        private readonly IMainDialogService dialogService;
        /// <summary>
        /// Height added when the expandable content was last shown, kept so that hiding subtracts
        /// the same amount.
        /// </summary>
        private double expandableContentHeight;
        private double dialogHeight = 344;
        private double dialogMinHeight = 324;

        public CloneDialogViewModel(ClonedProjectDetailsViewModel projectVm, IMainDialogService dialogService)
        {
            ProjectVm = projectVm;
            ProjectVm.ExpandableContentVisibleChanged += ProjectVm_ExpandableContentVisibleChanged;
            ProjectVm.ParametersEditor.PropertyChanged += ParametersEditor_PropertyChanged;
            this.dialogService = dialogService;
            this.CloneCommand = new SimpleCommand(Clone);
        }

        public ICommand CloneCommand { get; }

        public ClonedProjectDetailsViewModel ProjectVm { get; }

        public double DialogHeight
        {
            get => dialogHeight;
            // The third argument repeats the field's starting value, which is 344 here and 324 for
            // the minimum.
            set => SetLengthForHeightWidth(ref dialogHeight, value, 344, nameof(DialogHeight));
        }

        public double DialogMinHeight
        {
            get => dialogMinHeight;
            set => SetLengthForHeightWidth(ref dialogMinHeight, value, 324, nameof(DialogMinHeight));
        }

        public void Init(Interfaces.Dto.Project sourceProject)
        {
            ProjectVm.Init(sourceProject);
        }

        private void Clone()
        {
            try
            {
                // When validation fails nothing happens and the dialog stays open. A
                // CommunicationException is shown as an error box, and other exceptions propagate.
                if (ProjectVm.TryGetValidTargetProject(out var targetProject))
                {
                    dialogService.Result = targetProject;
                    dialogService.Close();
                }
            }
            catch (CommunicationException ce)
            {
                MessageBox.ShowError(ce.FlattenMessage(), "Error");
            }
        }

        private void ProjectVm_ExpandableContentVisibleChanged(object sender, VisibleChangedEventArgs e)
        {
            // Growing raises the height before the minimum and shrinking lowers the minimum before
            // the height, which keeps DialogHeight at or above DialogMinHeight between steps. For
            // example, 344/324 with 100 of content shown becomes 444/424, and hiding it returns to
            // 344/324.
            if (e.IsVisible)
            {
                expandableContentHeight = e.ContentSize.Height;
                DialogHeight += expandableContentHeight;
                DialogMinHeight += expandableContentHeight;
            }
            else
            {
                DialogMinHeight -= expandableContentHeight;
                DialogHeight -= expandableContentHeight;
            }
        }

        private void ParametersEditor_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(ProjectVm.ParametersEditor.IsExpandParameters))
            {
                return;
            }

            if (ProjectVm.ParametersEditor.IsExpandParameters)
            {
                // Expanding adds 160 to both, so 344/324 becomes 504/484, and collapsing removes
                // it in the reverse order.
                var parametersEditorAddedHeight = 160d;
                DialogHeight += parametersEditorAddedHeight;
                DialogMinHeight += parametersEditorAddedHeight;
            }
            else
            {
                var parametersEditorAddedHeight = 160d;
                DialogMinHeight -= parametersEditorAddedHeight;
                DialogHeight -= parametersEditorAddedHeight;
            }
        }
    }
}
