/*
 * Reads MCAD-related settings from the server settings service and turns them into booleans,
 * strings and enum values, with defaults. The settings client is built lazily from the current
 * connection data on first use. If the connection has no settings URL, the service is marked as
 * unsupported, and every lookup returns null until Reset. Reset also runs on each login, through
 * the handler registered when the client is first built; it clears that state so the next lookup
 * builds a fresh client for the new session. Each public property catches FaultException from the
 * server, logs it and returns a default.
 */
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.ProjectsProxy;
using System;
using System.ComponentModel.Composition;

namespace Melnotro.Designer.Mechatronic.Services
{
    [Export(typeof(IServerSettingsService))]
    internal class ServerSettingsService : IServerSettingsService
    {
        [Import]
        private IServerConnectionService serverConnectionService;

        [Import]
        private IHostingEnvironmentService hostingEnvironmentService;

        [Import]
        private IErrorHandlingService errorHandlingService;

        /// <summary>
        /// Set when the server exposes no settings URL. Until Reset, it makes the client getter and
        /// GetKeyValue return null without contacting the server.
        /// </summary>
        bool serverUnsupportsSettings;

        private SettingsClient dxpClinet;
        private string sessionid;

        /// <summary>
        /// Runs on each login, so settings are read again with the new session.
        /// </summary>
        private void ServerConnectionService_OnLoggedInHandler(object sender, ServerConnectionDataEventArgs e)
        {
            Reset();
        }

        /// <summary>
        /// The login handler is attached when a client is first built, and Reset detaches it. After
        /// a login, Reset therefore runs once, and the next access attaches it again and builds a
        /// client with the new session id.
        /// </summary>
        private SettingsClient DxpSettingsClient
        {
            get
            {
                if (serverUnsupportsSettings)
                    return null;

                if (dxpClinet == null)
                {
                    var conn = serverConnectionService.CheckConnectionStatus(false);

                    serverConnectionService.OnLoggedInHandler += ServerConnectionService_OnLoggedInHandler;

                    if (string.IsNullOrEmpty(conn.SettingsServiceUrl))
                    {
                        serverUnsupportsSettings = true;
                    }
                    else
                    {
                        sessionid = conn.VaultSessionID;
                        dxpClinet = new SettingsClient(conn.SettingsServiceUrl, sessionid);
                    }
                }
                return dxpClinet;
            }
        }

        private string GetKeyValue(string keyName)
        {
            if (serverUnsupportsSettings)
                return null;

            if (DxpSettingsClient != null)
            {
                // Requests one key per call. A key missing from the returned dictionary gives
                // null, as does a missing client.
                if (DxpSettingsClient.GetSettings(new string[] { keyName }).TryGetValue(keyName, out string val) == false)
                    return null;

                return val;
            }
            return null;
        }

        public bool GetBoolSettingValue(string keyName)
        {
            string val = GetKeyValue(keyName);
            if (val == null) { return false; }
            // Only "true", in any letter case, counts as true. "1", "yes", an empty value or a
            // missing key all give false.
            return val.Equals("true", StringComparison.OrdinalIgnoreCase);
        }

        public string GetStringSettingValue(string keyName)
        {
            return GetKeyValue(keyName);
        }

        public bool EnableComponentsRecognition
        {
            get
            {
                try
                {
                    // A server fault is logged as a warning and read as false, which turns
                    // recognition off.
                    return GetBoolSettingValue("MCAD.EnableComponentsRecognition");
                }
                catch (System.ServiceModel.FaultException ex)
                {
                    errorHandlingService.LogWarning($"Cannot obtain server setting EnableComponentsRecognition due to {ex.Message}. Components Recognition will be disabled.");
                    return false;
                }
            }
        }

        public bool UseNativeMCADModels
        {
            get
            {
                try
                {
                    return GetBoolSettingValue("MCAD.EnableMCADModelsUsage");
                }
                catch (System.ServiceModel.FaultException ex)
                {
                    errorHandlingService.LogWarning($"Cannot obtain server setting UseNativeMCADModels due to {ex.Message}.");
                    return false;
                }
            }
        }

        public string CompanyComponentId
        {
            get
            {
                try
                {
                    // Uses the ECompanyComponentId setting when the host is PCB, and
                    // MCompanyComponentId for any other host.
                    return hostingEnvironmentService.HostApp == HostingApplicationType.PCB
                        ? ECompanyComponentId
                        : MCompanyComponentId;
                }
                catch (System.ServiceModel.FaultException ex)
                {
                    errorHandlingService.LogWarning($"Cannot obtain server setting CompanyComponentId due to {ex.Message}.");
                    return null;
                }
            }
        }

        public string MCompanyComponentId
        {
            get
            {
                try
                {
                    return GetStringSettingValue("MCAD.MCompanyComponentID");
                }
                catch (System.ServiceModel.FaultException ex)
                {
                    errorHandlingService.LogWarning($"Cannot obtain server setting MCompanyComponentId due to {ex.Message}.");
                    return null;
                }
            }
        }

        public string ECompanyComponentId
        {
            get
            {
                try
                {
                    return GetStringSettingValue("MCAD.ECompanyComponentID");
                }
                catch (System.ServiceModel.FaultException ex)
                {
                    errorHandlingService.LogWarning($"Cannot obtain server setting ECompanyComponentId due to {ex.Message}.");
                    return null;
                }
            }
        }

        public string DMSComponentName
        {
            get
            {
                try
                {
                    return GetStringSettingValue("MCAD.ECompParameterWithMCADModelName");
                }
                catch (System.ServiceModel.FaultException ex)
                {
                    errorHandlingService.LogWarning($"Cannot obtain server setting DMSComponentName due to {ex.Message}.");
                    return null;
                }
            }
        }

        /// <summary>
        /// Only ByName and ByCCID are recognized, ignoring case. An empty or unknown value, or a
        /// server fault, falls back to ByCCID.
        /// </summary>
        public ComponentRecognitionType ComponentRecognitionType
        {
            get
            {
                try
                {
                    string val = GetStringSettingValue("MCAD.MComponentRecognitionType");
                    if (!string.IsNullOrEmpty(val))
                    {
                        if (val.Equals("ByName", StringComparison.OrdinalIgnoreCase))
                            return ComponentRecognitionType.ByName;
                        if (val.Equals("ByCCID", StringComparison.OrdinalIgnoreCase))
                            return ComponentRecognitionType.ByCCID;
                    }
                }
                catch (System.ServiceModel.FaultException ex)
                {
                    errorHandlingService.LogWarning($"Cannot obtain server setting ComponentRecognitionType due to {ex.Message}.");
                }

                return ComponentRecognitionType.ByCCID;
            }
        }

        /// <summary>
        /// Four names are recognized, ignoring case. Anything else, or a server fault (logged as an
        /// error rather than a warning), gives FootprintFirst.
        /// </summary>
        public ComponentModelNamingType ComponentModelNamingType
        {
            get
            {
                try
                {
                    string val = GetStringSettingValue("MCAD.EComponentModelNamingType");
                    if (!string.IsNullOrEmpty(val))
                    {
                        if (val.Equals("FootprintFirst", StringComparison.OrdinalIgnoreCase))
                            return ComponentModelNamingType.FootprintFirst;
                        if (val.Equals("ComponentIdFirst", StringComparison.OrdinalIgnoreCase))
                            return ComponentModelNamingType.ComponentIdFirst;
                        if (val.Equals("FootprintFirstCustomPropertyThen", StringComparison.OrdinalIgnoreCase))
                            return ComponentModelNamingType.FootprintFirstCustomPropertyThen;
                        if (val.Equals("CustomPropertyFirstFootprintThen", StringComparison.OrdinalIgnoreCase))
                            return ComponentModelNamingType.CustomPropertyFirstFootprintThen;
                    }
                }
                catch (System.ServiceModel.FaultException ex)
                {
                    errorHandlingService.Logger.Error("Cannot obtain server setting ComponentModelNamingType due to " + ex.Message);
                }

                return ComponentModelNamingType.FootprintFirst;
            }
        }

        public string ComponentModelNamingCustomPropertyName
        {
            get
            {
                try
                {
                    return GetStringSettingValue("MCAD.EComponentModelNamingCustomPropertyName");
                }
                catch (System.ServiceModel.FaultException ex)
                {
                    errorHandlingService.Logger.Error("Cannot obtain server setting ComponentModelNamingCustomPropertyName due to " + ex.Message + ".");
                    return null;
                }
            }
        }

        /// <summary>
        /// Clears the unsupported flag and the client and detaches the login handler, so the next
        /// lookup builds a client and registers the handler again. sessionid is not cleared here;
        /// it is overwritten when the next client is built.
        /// </summary>
        public void Reset()
        {
            serverUnsupportsSettings = false;
            serverConnectionService.OnLoggedInHandler -= ServerConnectionService_OnLoggedInHandler;
            dxpClinet = null;
        }
    }
}
