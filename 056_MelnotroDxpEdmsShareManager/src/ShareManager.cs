using System.Runtime.InteropServices;
using Melnotro.Dxp.Edms.ShareManager.Managers;
using Rt_EDMS;

namespace Melnotro.Dxp.Edms.ShareManager;

/// <summary>
/// The share manager the host's server manager hands out (IEDMS_DXPServerManager.GetShareManager):
/// the service URLs of a server, the sharing subject of an object, access tokens to it and the
/// user search, each through its manager.
/// </summary>
[ComVisible(true)]
[ClassInterface(ClassInterfaceType.None)]
public sealed class ShareManager : IEDM_ShareManager
{
    private readonly UrlManager urlManager = new UrlManager();
    private readonly SharingManager sharingManager = new SharingManager();
    private readonly TokenManager tokenManager = new TokenManager();

    public string GetServiceURL(string argServerGUID, string argServiceType)
    {
        return urlManager.GetServiceURL(argServerGUID, argServiceType);
    }

    public string GetSubjectGUIDByOriginalGUIDWithError(string argSessionHandle, string argOriginalGUID, out string argErrorSource, out string argErrorMessage)
    {
        return sharingManager.GetSubjectID(argSessionHandle, argOriginalGUID, out argErrorSource, out argErrorMessage, false);
    }

    public string GetTokenByAccessLevelWithError(string argSessionHandle, string argServerGUID, string argSubjectGUID, int argAccessLevel, out string argErrorSource, out string argErrorMessage)
    {
        return tokenManager.GetToken(argSessionHandle, argServerGUID, argSubjectGUID, argAccessLevel, out argErrorSource, out argErrorMessage);
    }

    public IEDM_AsyncResult SearchUsersAsync(string argQuery, bool argSearchInOrganization, int argMaximumCount, IEDM_AsyncCallback argCallback, IEDM_AsyncContext argContext)
    {
        var result = new SearchUsersResult(argContext);
        new UserSearcher(argQuery, argSearchInOrganization, argMaximumCount, argCallback, result).Run();
        return result;
    }
}
