/*
 * Reads named settings from the server's settings service and exposes them as typed properties
 * with fallback values. DxpSettingsClient creates a SettingsClient lazily from the current
 * connection data, remembers when the server offers no settings URL, and hooks the login event so
 * that the next login calls Reset. Each property looks up one key through GetKeyValue, maps a
 * missing or unknown value to a default, and turns a FaultException into a log entry and that
 * default.
 */
using System;
using System.ComponentModel.Composition;
using System.ServiceModel;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Sdk.DxpAppServer;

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
    /// Set when the connection data has no settings URL; every lookup then returns null until Reset
    /// clears it.
    /// </summary>
    private bool serverUnsupportsSettings;
    private Sdk.DxpAppServer.SettingsClient dxpClinet;

    private void ServerConnectionService_OnLoggedInHandler(object sender, ServerConnectionDataEventArgs e)
    {
      this.Reset();
    }

    /// <summary>
    /// Without a connection it returns null and caches nothing, so the next access tries again.
    /// </summary>
    private Sdk.DxpAppServer.SettingsClient DxpSettingsClient
    {
      get
      {
        if (this.serverUnsupportsSettings)
          return null;
        if (this.dxpClinet == null)
        {
          ServerConnectionData data = this.serverConnectionService.CheckConnectionStatus(false, false);
          if (data == null)
            return null;
          // Subscribed before the URL check, so even a server without settings is retried after
          // the next login; Reset removes this handler.
          this.serverConnectionService.OnLoggedInHandler += new EventHandler<ServerConnectionDataEventArgs>(this.ServerConnectionService_OnLoggedInHandler);
          if (string.IsNullOrEmpty(data.SettingsServiceUrl))
            this.serverUnsupportsSettings = true;
          else
            this.dxpClinet = new Sdk.DxpAppServer.SettingsClient(data.SettingsServiceUrl, data.VaultSessionID);
        }
        return this.dxpClinet;
      }
    }

    /// <summary>
    /// Makes one service call per lookup with no caching of values; a key missing from the reply
    /// yields null.
    /// </summary>
    private string GetKeyValue(string keyName)
    {
      if (this.serverUnsupportsSettings)
        return null;
      if (this.DxpSettingsClient != null)
      {
        string keyValue = null;
        if (!this.DxpSettingsClient.GetSettings(new string[1]
        {
          keyName
        }).TryGetValue(keyName, out keyValue))
          return null;
        return keyValue;
      }
      return null;
    }

    /// <summary>
    /// Only "true" in any letter case gives true; a missing value, "1", or anything else gives
    /// false.
    /// </summary>
    public bool GetBoolSettingValue(string keyName)
    {
      string keyValue = this.GetKeyValue(keyName);
      if (keyValue == null)
        return false;
      return keyValue.Equals("true", StringComparison.OrdinalIgnoreCase);
    }

    public string GetStringSettingValue(string keyName) => this.GetKeyValue(keyName);

    /// <summary>
    /// Only FaultException is caught and logged as a warning with result false; other exceptions
    /// reach the caller.
    /// </summary>
    public bool EnableComponentsRecognition
    {
      get
      {
        try
        {
          return this.GetBoolSettingValue("MCAD.EnableComponentsRecognition");
        }
        catch (FaultException ex)
        {
          this.errorHandlingService.LogWarning($"Cannot obtain server setting {nameof(EnableComponentsRecognition)} due to {ex.Message}. Components Recognition will be disabled.");
        }
        return false;
      }
    }

    public bool UseNativeMCADModels
    {
      get
      {
        try
        {
          return this.GetBoolSettingValue("MCAD.EnableMCADModelsUsage");
        }
        catch (FaultException ex)
        {
          this.errorHandlingService.LogWarning($"Cannot obtain server setting {nameof(UseNativeMCADModels)} due to {ex.Message}.");
        }
        return false;
      }
    }

    /// <summary>
    /// An Ecad host reads ECompanyComponentId, any other host reads MCompanyComponentId; both of
    /// those already catch FaultException themselves.
    /// </summary>
    public string CompanyComponentId
    {
      get
      {
        try
        {
          return this.hostingEnvironmentService.HostApp == HostingApplicationType.Ecad ? this.ECompanyComponentId : this.MCompanyComponentId;
        }
        catch (FaultException ex)
        {
          this.errorHandlingService.LogWarning($"Cannot obtain server setting {nameof(CompanyComponentId)} due to {ex.Message}.");
        }
        return null;
      }
    }

    public string MCompanyComponentId
    {
      get
      {
        try
        {
          return this.GetStringSettingValue("MCAD.MCompanyComponentID");
        }
        catch (FaultException ex)
        {
          this.errorHandlingService.LogWarning($"Cannot obtain server setting {nameof(MCompanyComponentId)} due to {ex.Message}.");
        }
        return null;
      }
    }

    public string ECompanyComponentId
    {
      get
      {
        try
        {
          return this.GetStringSettingValue("MCAD.ECompanyComponentID");
        }
        catch (FaultException ex)
        {
          this.errorHandlingService.LogWarning($"Cannot obtain server setting {nameof(ECompanyComponentId)} due to {ex.Message}.");
        }
        return null;
      }
    }

    public string DMSComponentName
    {
      get
      {
        try
        {
          return this.GetStringSettingValue("MCAD.ECompParameterWithMCADModelName");
        }
        catch (FaultException ex)
        {
          this.errorHandlingService.LogWarning($"Cannot obtain server setting {nameof(DMSComponentName)} due to {ex.Message}.");
        }
        return null;
      }
    }

    /// <summary>
    /// The match ignores case, so "byname" gives ByName. An empty, missing or unrecognised value,
    /// or a fault, gives ByCCID.
    /// </summary>
    public ComponentRecognitionType ComponentRecognitionType
    {
      get
      {
        try
        {
          string settingValue = this.GetStringSettingValue("MCAD.MComponentRecognitionType");
          if (!string.IsNullOrEmpty(settingValue))
          {
            if (settingValue.Equals("ByName", StringComparison.OrdinalIgnoreCase))
              return ComponentRecognitionType.ByName;
            if (settingValue.Equals("ByCCID", StringComparison.OrdinalIgnoreCase))
              return ComponentRecognitionType.ByCCID;
          }
        }
        catch (FaultException ex)
        {
          this.errorHandlingService.LogWarning($"Cannot obtain server setting {nameof(ComponentRecognitionType)} due to {ex.Message}.");
        }
        return ComponentRecognitionType.ByCCID;
      }
    }

    /// <summary>
    /// Recognises four names regardless of case and otherwise falls back to FootprintFirst; a fault
    /// here is logged as an error rather than a warning.
    /// </summary>
    public ComponentModelNamingType ComponentModelNamingType
    {
      get
      {
        try
        {
          string settingValue = this.GetStringSettingValue("MCAD.EComponentModelNamingType");
          if (!string.IsNullOrEmpty(settingValue))
          {
            if (settingValue.Equals("FootprintFirst", StringComparison.OrdinalIgnoreCase))
              return ComponentModelNamingType.FootprintFirst;
            if (settingValue.Equals("ComponentIdFirst", StringComparison.OrdinalIgnoreCase))
              return ComponentModelNamingType.ComponentIdFirst;
            if (settingValue.Equals("FootprintFirstCustomPropertyThen", StringComparison.OrdinalIgnoreCase))
              return ComponentModelNamingType.FootprintFirstCustomPropertyThen;
            if (settingValue.Equals("CustomPropertyFirstFootprintThen", StringComparison.OrdinalIgnoreCase))
              return ComponentModelNamingType.CustomPropertyFirstFootprintThen;
          }
        }
        catch (FaultException ex)
        {
          this.errorHandlingService.Logger.Error("Cannot obtain server setting ComponentModelNamingType due to " + ex.Message);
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
          return this.GetStringSettingValue("MCAD.EComponentModelNamingCustomPropertyName");
        }
        catch (FaultException ex)
        {
          this.errorHandlingService.Logger.Error($"Cannot obtain server setting {nameof(ComponentModelNamingCustomPropertyName)} due to {ex.Message}.");
        }
        return null;
      }
    }

    /// <summary>
    /// Clears the unsupported flag and the cached client, so the next property access builds a new
    /// client from the current connection. It also removes the login handler that DxpSettingsClient
    /// added.
    /// </summary>
    public void Reset()
    {
      this.serverUnsupportsSettings = false;
      this.serverConnectionService.OnLoggedInHandler -= new EventHandler<ServerConnectionDataEventArgs>(this.ServerConnectionService_OnLoggedInHandler);
      this.dxpClinet = null;
    }
  }
}
