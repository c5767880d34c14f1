/*
 * Builds the identity used for repository work from the DXP server's user info, falling back to
 * the Windows user and domain; local repositories get none.
 */
using System;
using Melnotro.Vcs.Git.Contracts.Models;
using DXP;

#nullable enable
namespace Melnotro.Vcs.Git.Services
{
    public class UserIdentityService
    {
        private readonly Lazy<IEDMS_DXPServerManager> dxpServerManager;

        public UserIdentityService()
        {
            // The manager is fetched on first use; Lazy caches a thrown exception too, so later
            // calls rethrow it.
            dxpServerManager = new Lazy<IEDMS_DXPServerManager>(() => EDP.Utils.GetDXPServerManager() ?? throw new Exception("Cannot get DXPServerManager"));
        }

        public UserIdentity GetMelnotroIdentity()
        {
            IEDMS_DXPServerUserInfo userInfo = IEDMS_DXPServerManagerHelper.GetUserInfo(dxpServerManager.Value);
            string username = userInfo?.GetUserName() ?? Environment.UserName;
            string domain = userInfo?.GetDomain() ?? Environment.UserDomainName;
            // Example: user "build" in domain "LAB" gets the email "build@LAB".
            return new UserIdentity
            {
                Name = username,
                Email = username + "@" + domain
            };
        }

        public UserIdentity? GetMelnotroIdentity(TRepositoryType repositoryType)
        {
            return repositoryType == TRepositoryType.Local 
                ? null
                : GetMelnotroIdentity();
        }
    }
}
