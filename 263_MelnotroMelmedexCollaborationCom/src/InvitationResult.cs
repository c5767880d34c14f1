namespace Melnotro.Melmedex.Collaboration.Common;

/// <summary>
/// Outcome of sharing a project; InviteGuid and ServerError are meaningful according to
/// IsSuccessful.
/// </summary>
public class InvitationResult
{
    public bool IsSuccessful { get; set; }
    public string InviteGuid { get; set; }
    public string ServerError { get; set; }
}
