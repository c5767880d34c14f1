/*
 * Looks up a user's profile asynchronously by email address, within the context of a given
 * project.
 */
using System.Threading.Tasks;
using CollaborativeEditing.Models.Users;
using CollaborativeEditing.Interfaces;

namespace CollaborativeEditing.Services
{
    public interface IUserManagerService
    {
        Task<UserProfileInfo> GetUserProfileInfoByEmailAsync(string email, IProjectInfo projectInfo);
    }
}
