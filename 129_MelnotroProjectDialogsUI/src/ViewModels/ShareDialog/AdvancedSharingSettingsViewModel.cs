/*
 * Edits one project's sharing-control value and writes it to the server. Init stores the model,
 * copies its value into the editable SharingControl and re-raises CanUpdateSharingControl.
 * ApplyAsync then sends the edited value only when the model allows it and the value differs, and
 * copies it back into the model afterwards.
 */
using System.Threading.Tasks;
using Melnotro.Controls.Wpf;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Dto;

namespace Melnotro.ProjectDialogs.UI.ViewModels.ShareDialog
{
    /// <summary>Who may change a project's sharing (its sharing control), changed on the server.</summary>
    public class AdvancedSharingSettingsViewModel : NotifyPropertyChangedBase
    {
        private readonly IProjectsProvider projectsProvider;
        private int sharingControl;

        public AdvancedSharingSettingsViewModel(IProjectsProvider projectsProvider)
        {
            this.projectsProvider = projectsProvider;
        }

        public ShareProjectModel Model { get; private set; }

        public int SharingControl { get => sharingControl; set => Set(ref sharingControl, value); }

        /// <summary>
        /// False until Init supplies a model, and false whenever the model's flag isn't true.
        /// </summary>
        public bool CanUpdateSharingControl => Model?.CanUpdateSharingControl == true;

        public void Init(ShareProjectModel model)
        {
            Model = model;
            SharingControl = model.SharingControl;
            OnPropertyChanged(nameof(CanUpdateSharingControl));
        }

        /// <summary>Saves the sharing control chosen (when it may be changed and has been).</summary>
        public async Task ApplyAsync()
        {
            if (!CanUpdateSharingControl || SharingControl == Model.SharingControl)
                return;
            await projectsProvider.UpdateSharingControlAsync(Model.ServerGuid, SharingControl);
            // Copied only after the server call completes, so if the call throws the model keeps
            // the old value and a later ApplyAsync sends it again.
            Model.SharingControl = SharingControl;
        }
    }
}
