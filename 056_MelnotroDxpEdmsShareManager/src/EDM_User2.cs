/*
 * Stores a user's identity, names, organization and workspace flag as plain fields behind the
 * IEDM_User2 getters and setters, with no validation or derivation between them. Guest status, the
 * feature checks, copying and replication have no backing state and throw NotSupportedException,
 * so only the field accessors can be used.
 */
namespace Melnotro.Dxp.Edms.ShareManager;

using System.Runtime.InteropServices;
using DXP;
using RT_CommonInterfaces;
using Rt_EDMS;

/// <summary>
/// String fields stay null, and isFromMyWorkspace stays false, until the matching setter runs.
/// </summary>
internal class EDM_User2 : IEDM_User2
{
    private string guid;
    private string email;
    private string userName;
    private string firstName;
    private string lastName;
    private string fullName;
    private string organizationName;
    private string organizationGuid;
    private bool isFromMyWorkspace;

    public void CopyTo([MarshalAs(UnmanagedType.Interface)] IEDM_Object argObject)
    {
        throw new System.NotSupportedException();
    }

    [return: MarshalAs(UnmanagedType.BStr)]
    public string GetEmail()
    {
        return this.email;
    }

    [return: MarshalAs(UnmanagedType.BStr)]
    public string GetFirstName()
    {
        return this.firstName;
    }

    /// <summary>
    /// UnmanagedType.I1 marshals the flag as a one-byte value rather than the four-byte Win32 BOOL
    /// default.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    public bool GetFromMyWorkspace()
    {
        return this.isFromMyWorkspace;
    }

    /// <summary>
    /// Full name is stored on its own; setting the first or last name does not change it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    public string GetFullName()
    {
        return this.fullName;
    }

    [return: MarshalAs(UnmanagedType.BStr)]
    public string GetGUID()
    {
        return this.guid;
    }

    /// <summary>
    /// Guest status has no backing field, and both its getter and its setter throw.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    public bool GetIsGuest()
    {
        throw new System.NotSupportedException();
    }

    [return: MarshalAs(UnmanagedType.BStr)]
    public string GetLastName()
    {
        return this.lastName;
    }

    [return: MarshalAs(UnmanagedType.BStr)]
    public string GetOrganizationGUID()
    {
        return this.organizationGuid;
    }

    [return: MarshalAs(UnmanagedType.BStr)]
    public string GetOrganizationName()
    {
        return this.organizationName;
    }

    /// <summary>
    /// None of the three feature queries reads any state. Each one throws, so a caller checking
    /// permissions gets NotSupportedException rather than false.
    /// </summary>
    public IWideStrings GetAllowedFeatures()
    {
        throw new System.NotSupportedException();
    }

    public bool IsFeatureAllowed(string argFeatureName)
    {
        throw new System.NotSupportedException();
    }

    public bool IsSuffixedFeatureAllowed(string argFeatureName)
    {
        throw new System.NotSupportedException();
    }

    [return: MarshalAs(UnmanagedType.BStr)]
    public string GetUserName()
    {
        return this.userName;
    }

    [return: MarshalAs(UnmanagedType.Interface)]
    public IEDM_Object Replicate()
    {
        throw new System.NotSupportedException();
    }

    /// <summary>
    /// Setters overwrite without checks, so a null or empty email is stored as given.
    /// </summary>
    public void SetEmail([In][MarshalAs(UnmanagedType.BStr)] string argValue)
    {
        this.email = argValue;
    }

    public void SetFirstName([In][MarshalAs(UnmanagedType.BStr)] string argValue)
    {
        this.firstName = argValue;
    }

    public void SetFromMyWorkspace([In][MarshalAs(UnmanagedType.I1)] bool argValue)
    {
        this.isFromMyWorkspace = argValue;
    }

    public void SetFullName([In][MarshalAs(UnmanagedType.BStr)] string argValue)
    {
        this.fullName = argValue;
    }

    public void SetGUID([In][MarshalAs(UnmanagedType.BStr)] string argValue)
    {
        this.guid = argValue;
    }

    public void SetIsGuest([MarshalAs(UnmanagedType.I1)] bool argValue)
    {
        throw new System.NotSupportedException();
    }

    public void SetLastName([In][MarshalAs(UnmanagedType.BStr)] string argValue)
    {
        this.lastName = argValue;
    }

    public void SetOrganizationGUID([In][MarshalAs(UnmanagedType.BStr)] string argValue)
    {
        this.organizationGuid = argValue;
    }

    public void SetOrganizationName([In][MarshalAs(UnmanagedType.BStr)] string argValue)
    {
        this.organizationName = argValue;
    }

    public void SetUserName([In][MarshalAs(UnmanagedType.BStr)] string argValue)
    {
        this.userName = argValue;
    }
}
