/*
 * Adapts a RemoteUserInfo, its action and an optional update time to IEDMS_InUseUserState. Name,
 * email, picture and colour are read from the user on each call.
 */
using System;
using Melnotro.Dxp.Edms.InUseManager.Model;
using Rt_EDMS;

namespace Melnotro.Dxp.Edms.InUseManager.Contracts
{
public class EdmsInUseUserState : IEDMS_InUseUserState
{
    private readonly RemoteUserInfo innerUser;
    private readonly RemoteUserAction remoteUserAction;

    private readonly DateTime? lastUpdatedAt;

    public EdmsInUseUserState(RemoteUserInfo user, RemoteUserAction remoteUserAction, DateTime? lastUpdatedAt)
    {
        innerUser = user;
        this.remoteUserAction = remoteUserAction;
        this.lastUpdatedAt = lastUpdatedAt;
    }

    public string GetFullName()
    {
        return innerUser.FullName;
    }

    public string GetEmail()
    {
        return innerUser.EMail;
    }

    public TEDMS_InUseUserAction GetAction()
    {
        // Maps by numeric value only; in RemoteUserAction, View is 0 and Edit is 1.
        return (TEDMS_InUseUserAction)remoteUserAction;
    }

    public string GetProfilePicture()
    {
        return innerUser.ProfilePictureFilePath;
    }

    public int GetColor()
    {
        // Packs the colour into a 32-bit ARGB integer; for example, opaque red gives 0xFFFF0000.
        return innerUser.Color.ToArgb();
    }

    public double GetLastUpdatedAt()
    {
        // Returned as an OLE Automation date in days; an unknown time gives 0.
        return lastUpdatedAt?.ToOADate() ?? 0;
    }
}
}
