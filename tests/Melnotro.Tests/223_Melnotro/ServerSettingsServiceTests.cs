/*
 * Composes the designer's services from the WebUtils assembly, supplying host objects for the
 * connection, hosting environment and error handling contracts, and resolves
 * IServerSettingsService against a local REST server. The server answers each SOAP settings
 * request: known keys come from a fixed table, unknown keys get an empty result, and one key gets
 * a SOAP fault. The test then checks the typed properties, the defaults left by absent or refused
 * keys, and that the session ID from the connection data is sent in the request.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Text.RegularExpressions;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Utils;
using Melnotro.Stubs.RestServer;
using Melnotro.Tests.GalroZo;
using Xunit;

namespace Melnotro.Tests.Designer.Mechatronic.Services
{
    /// <summary>
    /// The designer's server settings, composed as the designer composes its services and read
    /// from the settings service (SOAP) of a server on this machine.
    /// </summary>
    public class ServerSettingsServiceTests
    {
        /// <summary>
        /// The {0} placeholder is replaced with the response body, so each answer is a complete
        /// SOAP envelope.
        /// </summary>
        private const string Envelope = "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>{0}</soap:Body></soap:Envelope>";

        /// <summary>
        /// The keys the handler knows, with the raw text it returns for each. Any other key gets an
        /// empty GetSettingsResult, which the assertions treat as an absent setting.
        /// </summary>
        private static readonly Dictionary<string, string> Settings = new Dictionary<string, string>
        {
            ["MCAD.EComponentModelNamingType"] = "componentidfirst",
            ["MCAD.ECompanyComponentID"] = "E-ID",
            ["MCAD.MCompanyComponentID"] = "M-ID",
            ["MCAD.EnableComponentsRecognition"] = "TRUE",
        };

        private static StubResponse Answer(RecordedRequest request)
        {
            // The text of the first <string> element in the request body is taken as the setting
            // key.
            var key = Regex.Match(request.Body, "<string[^>]*>([^<]*)</string>").Groups[1].Value;
            // This one key gets HTTP 500 with a SOAP fault, so one setting is refused while the
            // others are answered.
            if (key == "MCAD.EnableMCADModelsUsage")
                return new StubResponse(500, string.Format(Envelope, "<soap:Fault><faultcode>soap:Server</faultcode><faultstring>No access</faultstring></soap:Fault>"), "text/xml");
            var setting = Settings.TryGetValue(key, out var value) ? $"<Setting><Key>{key}</Key><Value>{value}</Value></Setting>" : "";
            return new StubResponse(200, string.Format(Envelope,
                $"<GetSettingsResponse xmlns=\"urn:melnotro:dxpappserver\"><GetSettingsResult>{setting}</GetSettingsResult></GetSettingsResponse>"), "text/xml");
        }

        [Fact]
        public void SettingsAreReadFromTheServerInTheSessionByTheirKind()
        {
            // RestServer serves the handler for the length of the using block and records each
            // request for the final assertion.
            using (var server = new RestServer(Answer))
            {
                // The catalog covers the assembly that holds WebUtils, so the container finds the
                // same exports the designer composes, including the settings service.
                var container = new CompositionContainer(new AssemblyCatalog(typeof(WebUtils).Assembly));
                // CheckConnectionStatus points the settings URL at this server and carries session
                // S-1, which the last assertion looks for in the request body.
                container.ComposeExportedValue(HostObject.Of<IServerConnectionService>(new Dictionary<string, Func<object[], object>>
                {
                    ["CheckConnectionStatus"] = a => new ServerConnectionData { SettingsServiceUrl = server.BaseUrl + "settings", VaultSessionID = "S-1" },
                }));
                container.ComposeExportedValue(HostObject.Of<IHostingEnvironmentService>(new Dictionary<string, Func<object[], object>>
                {
                    ["get_HostApp"] = a => HostingApplicationType.PCB,
                }));
                container.ComposeExportedValue(HostObject.Of<IErrorHandlingService>(new Dictionary<string, Func<object[], object>>
                {
                    ["get_Logger"] = a => NLog.LogManager.GetLogger("test"),
                }));
                // Composition happens at this call, so all three host objects have to be exported
                // before it.
                var settings = container.GetExportedValue<IServerSettingsService>();

                Assert.Equal(ComponentModelNamingType.ComponentIdFirst, settings.ComponentModelNamingType);
                Assert.Equal("E-ID", settings.CompanyComponentId);
                Assert.True(settings.EnableComponentsRecognition);
                // An absent setting is false or nothing, a refused one false; the defaults stand.
                Assert.Null(settings.DMSComponentName);
                Assert.False(settings.UseNativeMCADModels);
                Assert.Equal(ComponentRecognitionType.ByCCID, settings.ComponentRecognitionType);
                // Requests[0] is the first request the server received, which shows that the
                // session ID from the connection data went into the SOAP body.
                Assert.Contains("<sessionId>S-1</sessionId>", server.Requests[0].Body);
            }
        }
    }
}
