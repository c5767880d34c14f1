/*
 * Checks for and downloads application updates and keeps the user's opt-in setting. The enabled
 * flag is read from the current user's registry key, with a fallback to a machine-wide key.
 * Downloads and the JSON update descriptor come from a base URL chosen by an environment variable,
 * followed by the alias from SetMcadAlias. SetMcadAlias must run first, or the alias segment of
 * every URL is empty.
 */
using System;
using System.ComponentModel.Composition;
using System.Net;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Core.Interfaces;
using Melnotro.Designer.Mechatronic.Utils;
using Microsoft.Win32;
using Newtonsoft.Json;
using Melnotro.Designer.Mechatronic.Contracts.Server;
using Melnotro.Designer.Mechatronic.Contracts.Updates;

namespace Melnotro.Designer.Mechatronic.Services
{
    [Export(typeof(IUpdateService))]
    public class UpdatesService : IUpdateService
    {
        [Import]
        IErrorHandlingService errorHandlingService;
        
        private const string UpdateServerBaseTestUrl = "http://localhost/updates";
        private const string UpdateServerBaseProdUrl = "https://updates-bucket.example";
        private const string UpdateDescriptorFile = "updateinfo.json";
        private const string ConfigRoot = @"Software\Melnotro\CoDesigner";
        private const string Config32Root = @"Software\WOW6432Node\Melnotro\CoDesigner";
        private const string UpdatesEnabled = "UpdatesEnabled";
        private const string OnValue = "1";
        private const string OffValue = "0";

        public UpdatesService()
        {                      
        }

        private string mcadAlias;
        
        public bool IsEnabled
        {
            get
            {
                using (var configKey = Registry.CurrentUser.OpenSubKey(ConfigRoot))
                {
                    // A missing key or value yields an empty string, which triggers the
                    // machine-wide fallback below.
                    var result = (string)configKey?.GetValue(UpdatesEnabled, string.Empty);
                    if (string.IsNullOrEmpty(result))
                        using (var config32Key = Registry.LocalMachine.OpenSubKey(Config32Root))
                            result = (string)config32Key?.GetValue(UpdatesEnabled, string.Empty);
                    // Anything other than "0", including no value in either place, counts as
                    // enabled. For example, no user value and a machine value of "0" give false.
                    return result != OffValue;
                }
            }
            set
            {
                // Returning early when nothing changes avoids writing a user value. Once written,
                // a user value overrides the machine value on every later read.
                if (IsEnabled == value)
                    return;

                // Writes always go to the current-user key, which is created if absent; the
                // machine-wide key is only ever read.
                var cfg = Registry.CurrentUser.OpenSubKey(ConfigRoot, true) ?? Registry.CurrentUser.CreateSubKey(ConfigRoot);
                cfg?.SetValue(UpdatesEnabled, value ? OnValue : OffValue);
                cfg?.Dispose();
            }
        }


        public void DownloadFile(string serverPath, string localPath)
        {
            var url = new Uri($"{UpdateServerBaseUrl}/{mcadAlias}/{serverPath}");
            using (var client = new WebClient { Proxy = WebUtils.GetClientWebProxy(url)})
            {
                // The proxy is picked for this specific URL, and the user agent comes from the
                // imported error-handling service.
                client.Headers[HttpRequestHeader.UserAgent] = errorHandlingService?.UserAgent;
                client.DownloadFile(url, localPath);
            }
        }

        private string UpdateServerBaseUrl
        {
            get
            {
                // Any defined MCAD_LOCAL_UPDATES variable, whatever its value, switches every
                // request to the test base.
                return Environment.GetEnvironmentVariable("MCAD_LOCAL_UPDATES") != null ? UpdateServerBaseTestUrl : UpdateServerBaseProdUrl;
            }
        }

        public UpdatesDescriptor GetUpdatesDescription()
        {
            var url = new Uri($"{UpdateServerBaseUrl}/{mcadAlias}/{UpdateDescriptorFile}");
            using (var client = new WebClient() { Proxy = WebUtils.GetClientWebProxy(url)})
            {
                client.Headers[HttpRequestHeader.UserAgent] = errorHandlingService?.UserAgent;
                var data = client.DownloadString(url);
                // Network and JSON failures are not caught here and propagate to the caller.
                return JsonConvert.DeserializeObject<UpdatesDescriptor>(data);
            }
        }

        public void SetMcadAlias(string mcadAlias)
        {
            // Adds TLS 1.2 to the process-wide allowed protocols, keeping any already enabled,
            // before requests go to the HTTPS server.
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
            this.mcadAlias = mcadAlias;
        }
    }
}
