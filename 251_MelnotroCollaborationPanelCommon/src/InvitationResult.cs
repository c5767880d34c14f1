/*
 * Outcome of an invitation call: a success flag, the invite GUID and any server error text.
 */
namespace Melnotro.CollaborationPanel.Common
{
    public class InvitationResult
    {
        public bool IsSuccessful { get; set; }
        public string InviteGuid { get; set; }
        public string ServerError { get; set; }
    }
}
