/*
 * Drives IDSClient against a local RestServer whose handler answers according to the request body.
 * The correct password yields a login envelope with a session id, and anything else yields a SOAP
 * fault with status 500. The client keeps the session id and turns the fault into a
 * FaultException.
 */
using System.ServiceModel;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Stubs.RestServer;
using Xunit;

namespace Melnotro.Tests.SdkDxpAppServer
{
    /// <summary>
    /// Signing in to the identity service (SOAP) on this machine: a session is kept, a refusal comes
    /// back as a fault whose code names the reason.
    /// </summary>
    public class IDSClientTests
    {
        /// <summary>
        /// Format string in which the SOAP body takes the place of {0}.
        /// </summary>
        private const string Envelope = "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>{0}</soap:Body></soap:Envelope>";

        [Fact]
        public void Login_keeps_the_session_and_a_refusal_is_a_fault_with_its_code()
        {
            using (var server = new RestServer(r => r.Body.Contains(">secret<")
                ? new StubResponse(200, string.Format(Envelope, "<LoginResponse xmlns=\"urn:melnotro:dxpappserver\"><LoginResult><SessionId>S-1</SessionId></LoginResult></LoginResponse>"), "text/xml")
                : new StubResponse(500, string.Format(Envelope, "<soap:Fault><faultcode>soap:Client.IDS.InvalidCredentials</faultcode><faultstring>Wrong password</faultstring></soap:Fault>"), "text/xml")))
            using (var client = new IDSClient(server.BaseUrl + "ids/?cls=soap"))
            {
                Assert.Equal("S-1", client.Login("ann", "secret", false).SessionId);
                Assert.Equal("S-1", client.SessionID);
                // The SOAPAction header is the service namespace plus the operation, in quotes.
                Assert.Equal("\"urn:melnotro:dxpappserver/Login\"", server.Requests[0].Header("SOAPAction"));

                var fault = Assert.Throws<FaultException>(() => client.Login("ann", "guess", false));
                // The fault code's name is read without the soap: prefix, and the message comes
                // from faultstring.
                Assert.Equal(("Client.IDS.InvalidCredentials", "Wrong password"), (fault.Code.Name, fault.Message));
            }
        }
    }
}
