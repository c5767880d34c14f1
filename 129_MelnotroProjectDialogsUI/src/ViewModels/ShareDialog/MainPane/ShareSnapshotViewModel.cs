using System.Threading.Tasks;
using Melnotro.Controls.Wpf;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.Sdk.DxpAppServer.SharingServiceProxy;

namespace Melnotro.ProjectDialogs.UI.ViewModels.ShareDialog.MainPane
{
    /// <summary>
    /// Sharing a snapshot of the project: the project packed and uploaded (with its preview) and
    /// the addresses invited to it; the link of the upload is the result.
    /// </summary>
    public class ShareSnapshotViewModel : NotifyPropertyChangedBase
    {
        private readonly IA365Service a365Service;
        private readonly IProjectService projectService;

        public ShareSnapshotViewModel(IA365Service a365Service, IProjectService projectService)
        {
            this.a365Service = a365Service;
            this.projectService = projectService;
        }

        public string Link { get; private set; }

        public async Task<string> ShareAsync(string projectPath, string title, string comment, string[] emails, SharingControl sharingControl)
        {
            var package = projectService.PackProject(projectPath);
            var preview = projectService.GenerateProjectPreview(projectPath);
            Link = await a365Service.ShareWithInvitationAsync(package, preview, title, comment, emails, sharingControl);
            OnPropertyChanged(nameof(Link));
            return Link;
        }
    }
}
