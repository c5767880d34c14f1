using System;

namespace Melnotro.Sdk.DxpAppServer.Contracts.InvitationService
{
    /// <summary>
    /// An invitation: its kind, the invitee and its parameters (workspace, shared object, rights).
    /// </summary>
    public class DTOInvite
    {
        public string InviteeEmail { get; set; }
        public DateTime? ValidUntil { get; set; }
        public string Type { get; set; }
        public string Message { get; set; }
        public DTOInviteParameter[] Parameters { get; set; } = new DTOInviteParameter[0];
    }
}
