/*
 * Sends one invitation through the invitation service's SOAP CreateInvite operation, run inside
 * Task.Run so callers can await it.
 */
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Sdk.DxpAppServer.Contracts.InvitationService;

namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// Client of the invitation service: sends an invitation, its parameters written "Name=Value".
    /// </summary>
    public class InvitationServiceClient
    {
        private readonly string serviceUrl;

        public InvitationServiceClient(string serviceUrl, string apiVersion)
        {
            this.serviceUrl = serviceUrl;
            ApiVersion = apiVersion;
        }

        /// <summary>
        /// Leaves ApiVersion null.
        /// </summary>
        public InvitationServiceClient(string serviceUrl) : this(serviceUrl, null)
        {
        }

        public string ApiVersion { get; }

        /// <summary>
        /// Each parameter is flattened to "Name=Value", so Name "role" with Value "editor" gives
        /// "role=editor". A null invite or Parameters throws inside the task, so the failure
        /// appears when the task is awaited.
        /// </summary>
        public Task CreateInvite(string sessionId, DTOInvite invite, bool sendEmail) =>
            Task.Run(() => SoapInvoker.Invoke<object>(serviceUrl, "CreateInvite", ("sessionId", sessionId),
                ("inviteeEmail", invite.InviteeEmail), ("type", invite.Type),
                ("parameters", invite.Parameters.Select(p => p.Name + "=" + p.Value).ToArray()), ("sendEmail", sendEmail), ("message", invite.Message)));
    }
}
