using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Controls.Wpf;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.Sdk.DxpAppServer.Projects;

namespace Melnotro.ProjectDialogs.UI.ViewModels.Common.ProjectSharing
{
    /// <summary>
    /// Whom a new managed project is shared with from the start: the server's default ACL, one
    /// row per member, each row's access changeable before the project is made.
    /// </summary>
    public class DefaultProjectAclViewModel : NotifyPropertyChangedBase
    {
        private readonly IProjectsProvider projectsProvider;
        private readonly IActiveConnectionProvider connectionProvider;

        public DefaultProjectAclViewModel(IProjectsProvider projectsProvider, IActiveConnectionProvider connectionProvider)
        {
            this.projectsProvider = projectsProvider;
            this.connectionProvider = connectionProvider;
        }

        public ObservableCollectionEx<ShareProjectMemberViewModel> Members { get; } = new ObservableCollectionEx<ShareProjectMemberViewModel>();

        /// <summary>Asks the server for its default ACL (none while not connected).</summary>
        public Task LoadTask { get; private set; } = Task.CompletedTask;

        public void Load()
        {
            Members.Clear();
            if (connectionProvider.IsConnected)
                LoadTask = LoadAsync();
        }

        private async Task LoadAsync()
        {
            var acl = await projectsProvider.GetDefaultProjectAclAsync();
            if (acl == null)
                return;
            Members.ReplaceAllSuppressChangeEvents(acl.Select(item =>
                new ShareProjectMemberViewModel(item, connectionProvider, true, false, false)));
        }

        /// <summary>The ACL entries of the members given access, with the access chosen.</summary>
        public IEnumerable<ACLObject> GetAcls() =>
            Members.Where(m => m.ShareItem.AccessRight != null).Select(m => new ACLObject
            {
                TrusteeGUID = m.ShareItem.Acl.TrusteeGUID,
                TrusteeType = m.ShareItem.Acl.TrusteeType,
                ObjectType = m.ShareItem.Acl.ObjectType,
                AccessRights = (int)m.ShareItem.AccessRight.Value
            }).ToList();
    }
}
