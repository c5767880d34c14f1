/*
 * Asynchronous searches returning ShareMember arrays: users by text, groups by text with an
 * active-only flag, users by names, and global-id users by text.
 */
using System.Threading.Tasks;
using Melnotro.ProjectDialogs.Interfaces.Dto;

namespace Melnotro.ProjectDialogs.Interfaces;

public interface IShareMembersProvider
{
    Task<ShareMember[]> SearchUsersAsync(string text);
    Task<ShareMember[]> SearchGroupsAsync(string text, bool activeOnly);
    Task<ShareMember[]> GetUsersByNamesAsync(string[] userNames);
    Task<ShareMember[]> SearchGlobalIdsUsersAsync(string text);
}
