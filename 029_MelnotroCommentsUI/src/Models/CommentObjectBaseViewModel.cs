using System.Threading;
using Autofac;
using Melnotro.Comments.Contracts.DataProvider;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.Contracts.Services;
using Melnotro.Comments.UI.Utilities;
using Melnotro.Controls.Wpf;

namespace Melnotro.Comments.UI.Models
{
    /// <summary>
    /// Base of a thread's and a comment's view model: the project's comment service and the user
    /// manager, and the author's and last editor's profiles, each loaded when first shown.
    /// </summary>
    public abstract class CommentObjectBaseViewModel : NotifyPropertyChangedBase
    {
        protected CommentObjectBaseViewModel(IComponentContext container, IUserManagerService userManagerService, IProjectCommentServiceInternal projectCommentService)
        {
            Container = container;
            UserManagerService = userManagerService;
            ProjectCommentService = projectCommentService;
            AuthorInfoLoader = new LazyProperty<UserProfileViewModel>(LoadAuthorUserInfo);
            ModifiedByInfoLoader = new LazyProperty<UserProfileViewModel>(LoadModifiedbyUserInfo);
        }

        protected IComponentContext Container { get; }

        protected IUserManagerService UserManagerService { get; }

        public IProjectCommentServiceInternal ProjectCommentService { get; }

        public LazyProperty<UserProfileViewModel> AuthorInfoLoader { get; }

        public LazyProperty<UserProfileViewModel> ModifiedByInfoLoader { get; }

        protected abstract Task<UserProfileViewModel> LoadAuthorUserInfo(CancellationToken cancelToken);

        protected abstract Task<UserProfileViewModel> LoadModifiedbyUserInfo(CancellationToken cancelToken);

        /// <summary>
        /// The user's profile: as given when it has a name to show, else asked of the user manager
        /// by the user's id (the given one when the manager knows none); null for no user.
        /// </summary>
        protected async Task<UserProfileViewModel> LoadUserInfoAsync(CancellationToken cancelToken, UserProfileInfo userInfo)
        {
            if (userInfo == null)
                return null;
            var info = userInfo;
            if (string.IsNullOrEmpty(userInfo.DisplayName) && !string.IsNullOrEmpty(userInfo.UserID))
            {
                var found = await UserManagerService.GetUsersInfoByID(new[] { userInfo.UserID }, ProjectCommentService.ProjectInfo);
                info = found?.FirstOrDefault() ?? userInfo;
            }
            cancelToken.ThrowIfCancellationRequested();
            return Container.Resolve<UserProfileViewModel>(new PositionalParameter(0, info));
        }
    }
}
