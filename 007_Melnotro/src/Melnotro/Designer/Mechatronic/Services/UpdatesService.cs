/*
 * Stores a per-user switch for updates in the registry, and downloads an update descriptor and
 * update files from a server chosen by an environment variable. Download URLs have the form
 * base/alias/path, where the alias comes from SetMcadAlias. Until SetMcadAlias is called,
 * string.Format leaves that URL segment empty.
 */
using System;
using System.ComponentModel.Composition;
using System.Net;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Server;
using Melnotro.Designer.Mechatronic.Contracts.Updates;
using Melnotro.Sdk.DxpAppServer;
using Microsoft.Win32;
using Newtonsoft.Json;

namespace Melnotro.Designer.Mechatronic.Services
{
  [Export(typeof(IUpdateService))]
  public class UpdatesService : IUpdateService
  {
    [Import]
    private IErrorHandlingService errorHandlingService;
    private const string UpdateServerBaseTestUrl = "http://localhost/updates";
    private const string UpdateServerBaseProdUrl = "https://product-updates.example";
    private const string UpdateDescriptorFile = "updateinfo.json";
    private const string ConfigRoot = "Software\\Melnotro\\CoDesigner";
    private const string Config32Root = "Software\\WOW6432Node\\Melnotro\\CoDesigner";
    private const string UpdatesEnabled = "UpdatesEnabled";
    private const string OnValue = "1";
    private const string OffValue = "0";
    private string mcadAlias;

    public UpdatesService()
    {
      // Adds TLS 1.2 to the protocols already allowed; this setting applies to the whole process,
      // not only to this service.
      ServicePointManager.SecurityProtocol = ServicePointManager.SecurityProtocol | SecurityProtocolType.Tls12;
    }

    public bool IsEnabled
    {
      get
      {
        using (RegistryKey rootKey = Registry.CurrentUser.OpenSubKey("Software\\Melnotro\\CoDesigner"))
        {
          // The current-user value wins; the machine-wide 32-bit value is read only when the user
          // value is missing or empty.
          string updatesEnabled = (string) rootKey?.GetValue("UpdatesEnabled", string.Empty);
          if (string.IsNullOrEmpty(updatesEnabled))
          {
            using (RegistryKey localMachine32Key = Registry.LocalMachine.OpenSubKey("Software\\WOW6432Node\\Melnotro\\CoDesigner"))
              updatesEnabled = (string) localMachine32Key?.GetValue("UpdatesEnabled", string.Empty);
          }
          // Only the exact string "0" disables updates, so a missing key or any other value counts
          // as enabled.
          return !(updatesEnabled == "0");
        }
      }
      set
      {
        // Skips the write when nothing changes. Otherwise it writes under the current user,
        // creating the key if needed, which then overrides the machine value on the next read.
        if (this.IsEnabled == value)
          return;
        RegistryKey registryKey = Registry.CurrentUser.OpenSubKey("Software\\Melnotro\\CoDesigner", true) ?? Registry.CurrentUser.CreateSubKey("Software\\Melnotro\\CoDesigner");
        if (registryKey == null)
          return;
        registryKey.SetValue("UpdatesEnabled", value ? "1" : "0");
        registryKey.Dispose();
      }
    }

    public void DownloadFile(string serverPath, string localPath)
    {
      string mcadAlias = this.mcadAlias;
      // Example: serverPath "x/setup.exe" with alias "a" gives base/a/x/setup.exe.
      Uri uri = new Uri(string.Format("{0}/{1}/{2}", (object) this.UpdateServerBaseUrl, (object) mcadAlias, (object) serverPath));
      using (WebClient client = new WebClient())
      {
        client.Proxy = ClientUtils.GetClientWebProxy(uri, (IWebProxy) null);
        // The user agent is the product information from the error-handling service, or null when
        // that service is absent.
        client.Headers[HttpRequestHeader.UserAgent] = this.errorHandlingService?.ProductInformation;
        client.DownloadFile(uri, localPath);
      }
    }

    /// <summary>
    /// Any value of the variable, even an empty one, selects the first base URL; only an unset
    /// variable selects the second.
    /// </summary>
    private string UpdateServerBaseUrl => Environment.GetEnvironmentVariable("MCAD_LOCAL_UPDATES") != null ? "http://localhost/updates" : "https://product-updates.example";

    public UpdatesDescriptor GetUpdatesDescription()
    {
      string updateInfoUrl = string.Format("{0}/{1}/updateinfo.json", (object) this.UpdateServerBaseUrl, (object) this.mcadAlias);
      using (WebClient client = new WebClient())
      {
        client.Proxy = ClientUtils.GetClientWebProxy(new Uri(updateInfoUrl), (IWebProxy) null);
        client.Headers[HttpRequestHeader.UserAgent] = this.errorHandlingService?.ProductInformation;
        string result = client.DownloadString(updateInfoUrl);
        // Download and JSON errors are not caught here and reach the caller.
        return JsonConvert.DeserializeObject<UpdatesDescriptor>(result);
      }
    }

    public void SetMcadAlias(string mcadAlias)
    {
      this.mcadAlias = mcadAlias;
    }
  }
}
