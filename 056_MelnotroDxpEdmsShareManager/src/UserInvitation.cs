/*
 * Holds an invitee's email and whether the invitee may edit, behind the IEDM_UserInvitation
 * accessors; copying and replication throw NotSupportedException.
 */
namespace Melnotro.Dxp.Edms.ShareManager;

using System.Runtime.InteropServices;
using Rt_EDMS;

public class UserInvitation : IEDM_UserInvitation
{
    private string email;
    /// <summary>
    /// False until SetCanEdit runs, so a new invitation reports no edit right.
    /// </summary>
    private bool isCanEdit;

    public void CopyTo([MarshalAs(UnmanagedType.Interface)] IEDM_Object argObject)
    {
        throw new System.NotSupportedException();
    }

    [return: MarshalAs(UnmanagedType.I1)]
    public bool GetCanEdit()
    {
        return isCanEdit;
    }

    [return: MarshalAs(UnmanagedType.BStr)]
    public string GetEmail()
    {
        return email;
    }

    [return: MarshalAs(UnmanagedType.Interface)]
    public IEDM_Object Replicate()
    {
        throw new System.NotSupportedException();
    }

    public void SetCanEdit([MarshalAs(UnmanagedType.I1)] bool argValue)
    {
        isCanEdit = argValue;
    }

    /// <summary>
    /// Stored as given, with no format check.
    /// </summary>
    public void SetEmail([In][MarshalAs(UnmanagedType.BStr)] string argValue)
    {
        email = argValue;
    }
}
