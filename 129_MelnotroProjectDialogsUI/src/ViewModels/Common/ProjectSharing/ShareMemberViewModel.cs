using System.Linq;
using Melnotro.Controls.Wpf;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Dto;

namespace Melnotro.ProjectDialogs.UI.ViewModels.Common.ProjectSharing
{
    /// <summary>
    /// A user, group, team or organization a project is (or may be) shared with, as the sharing
    /// lists show it: its name, e-mail and initial.
    /// </summary>
    public class ShareMemberViewModel : NotifyPropertyChangedBase
    {
        public ShareMemberViewModel(ShareMember member, IActiveConnectionProvider connectionProvider)
        {
            Member = member;
            ConnectionProvider = connectionProvider;
        }

        public ShareMember Member { get; }

        protected IActiveConnectionProvider ConnectionProvider { get; }

        /// <summary>The full name of a user (its user name or e-mail without one), or a group's name.</summary>
        public string DisplayName
        {
            get
            {
                var fullName = string.Join(" ", new[] { Member.FirstName, Member.LastName }.Where(n => !string.IsNullOrEmpty(n)));
                return !string.IsNullOrEmpty(fullName) ? fullName : !string.IsNullOrEmpty(Member.Name) ? Member.Name : Member.GetUserNameOrEmail();
            }
        }

        public string Email => Member.Email;

        public char? InitialCharacter => Member.InitialCharacter;

        public bool IsGroup => Member.MemberType == ShareProjectMemberType.Group;
    }
}
