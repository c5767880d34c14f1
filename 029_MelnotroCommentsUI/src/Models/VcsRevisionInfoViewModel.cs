/*
 * Display model for a version-control revision. For a release it shows the version name with the
 * revision name as tooltip. Otherwise it shows the revision name with a tooltip formatted from
 * author and local date, using a 12-hour clock with an AM/PM marker. Its command opens the
 * revision URL through the shell.
 */
using Melnotro.Comments.Contracts.Model;
using Melnotro.Controls.Wpf;
using System.Diagnostics;
using System.Windows.Input;

namespace Melnotro.Comments.UI.Models
{
    public class VcsRevisionInfoViewModel
    {
        const string DateFormat = "MMM dd, hh:mm tt";

        readonly string revisionUrl;

        public VcsRevisionInfoViewModel(VcsRevisionBindingModel vcsRevisionInfo)
        {
            Name = vcsRevisionInfo.IsRelease ? vcsRevisionInfo.VersionName : vcsRevisionInfo.Name;
            Tooltip = vcsRevisionInfo.IsRelease ? vcsRevisionInfo.Name : string.Format(Properties.Resources.TooltipVcsTagFormat, vcsRevisionInfo.Author, vcsRevisionInfo.DateLocal.ToString(DateFormat));
            this.revisionUrl = vcsRevisionInfo.RevisionUrl;

            OpenRevisionLinkCommand = new SimpleCommand(OpenRevisionLink);
        }

        public ICommand OpenRevisionLinkCommand { get; }
        public string Name { get; }
        public string Tooltip { get; }

        private void OpenRevisionLink()
        {
            Process.Start(new ProcessStartInfo(this.revisionUrl) { UseShellExecute = true });
        }
    }
}
