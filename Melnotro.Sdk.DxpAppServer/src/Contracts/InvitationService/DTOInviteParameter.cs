/*
 * One named invitation parameter, which the invitation client sends as "Name=Value".
 */
namespace Melnotro.Sdk.DxpAppServer.Contracts.InvitationService
{
    public class DTOInviteParameter
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
